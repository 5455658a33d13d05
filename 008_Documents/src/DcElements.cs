    /// <summary>
    /// Declares twelve text-valued metadata elements, each a TextElement differing only in element
    /// name, ValueKind and, for created and modified, an extra attribute. Each class makes a typed
    /// copy through Finish and wraps any string value in a new StringValue. Each treats options as
    /// valid when either of the two lowest bits is set, and all report the same SortOrder of 11000.
    /// Reading, text storage and writing of content are inherited from TextElement and
    /// ContainerElement.
    /// </summary>
    class CreatorElement : TextElement {
        
        public CreatorElement() { }

        /// <summary>
        /// Stores the string as raw text through the TextElement constructor; a null leaves no
        /// text, so Value returns an empty string.
        /// </summary>
        public CreatorElement(string value) : base(value) { }

        // Overrides

        public override XmlNode Copy(bool isDeep) {

            // Finish copies the current Text onto the new CreatorElement, and isDeep is handed on
            // to the base copy.
            return this.Finish<CreatorElement>(isDeep);
        }

        internal override ChildElement CreateValue(string value) {

            // A fresh StringValue is built on every call, so two calls never return the same
            // object.
            StringValue stringValue = new StringValue();
            stringValue.SetValue(value);
            return stringValue;
        }

        /// <summary>
        /// Only the two lowest option bits count: options 1, 2 or 3 give true, while 4 gives 3
        /// &amp; 4 = 0 and so false, as does 0.
        /// </summary>
        internal override bool HasValidFlags(Options options) { return (3 & (int)options) > 0; }

        /// <summary>
        /// Every class in this file returns 11000, so SortOrder alone gives no order among them.
        /// </summary>
        internal override int SortOrder { get { return 11000; } }

        public override string ElementName { get { return "creator"; } }

        internal override byte ValueKind { get { return 6; } }

    }

    class DescriptionElement : TextElement {
        
        public DescriptionElement() { }

        public DescriptionElement(string value) : base(value) { }

        // Overrides

        public override XmlNode Copy(bool isDeep) {

            // Returns a DescriptionElement carrying the same text as this one, through
            // TextElement.Finish.
            return this.Finish<DescriptionElement>(isDeep);
        }

        internal override ChildElement CreateValue(string value) {

            StringValue stringValue = new StringValue();
            stringValue.SetValue(value);
            return stringValue;
        }

        internal override bool HasValidFlags(Options options) { return (3 & (int)options) > 0; }

        internal override int SortOrder { get { return 11000; } }

        /// <summary>
        /// The local name written for this element, also given to the ElementGroup that holds mixed
        /// content.
        /// </summary>
        public override string ElementName { get { return "description"; } }

        internal override byte ValueKind { get { return 6; } }

    }

    class IdentifierElement : TextElement {
        
        public IdentifierElement() { }

        /// <summary>
        /// The value goes straight into raw text; a new element has no child group yet to clear.
        /// </summary>
        public IdentifierElement(string value) : base(value) { }

        // Overrides

        public override XmlNode Copy(bool isDeep) {

            return this.Finish<IdentifierElement>(isDeep);
        }

        internal override ChildElement CreateValue(string value) {

            StringValue stringValue = new StringValue();
            stringValue.SetValue(value);
            return stringValue;
        }

        internal override bool HasValidFlags(Options options) { return (3 & (int)options) > 0; }

        internal override int SortOrder { get { return 11000; } }

        public override string ElementName { get { return "identifier"; } }

        /// <summary>
        /// Shares ValueKind 6 with creator, description and language.
        /// </summary>
        internal override byte ValueKind { get { return 6; } }

    }

    class LanguageElement : TextElement {
        
        public LanguageElement() { }

        public LanguageElement(string value) : base(value) { }

        // Overrides

        public override XmlNode Copy(bool isDeep) {

            return this.Finish<LanguageElement>(isDeep);
        }

        internal override ChildElement CreateValue(string value) {

            StringValue stringValue = new StringValue();
            stringValue.SetValue(value);
            return stringValue;
        }

        /// <summary>
        /// Options with neither of the two lowest bits set, such as 0 or 8, make this false.
        /// </summary>
        internal override bool HasValidFlags(Options options) { return (3 & (int)options) > 0; }

        internal override int SortOrder { get { return 11000; } }

        public override string ElementName { get { return "language"; } }

        internal override byte ValueKind { get { return 6; } }

    }

    class CreatedElement : TextElement {
        
        public CreatedElement() { }

        public CreatedElement(string value) : base(value) { }

        // Overrides

        internal override void WriteAttributes(System.Xml.XmlWriter xmlWriter) {

            // The xsi:type attribute is written before the base attributes, so it comes first on
            // the element.
            xmlWriter.WriteStartAttribute("type", "http://www.w3.org/2001/XMLSchema-instance");

            // WriteQualifiedName takes the prefix for this namespace from the writer's namespace
            // scope instead of writing a literal string.
            xmlWriter.WriteQualifiedName("W3CDTF", "http://purl.org/dc/terms/");
            
            xmlWriter.WriteEndAttribute();

            base.WriteAttributes(xmlWriter);
        }

        public override XmlNode Copy(bool isDeep) {

            return this.Finish<CreatedElement>(isDeep);
        }

        internal override ChildElement CreateValue(string value) {

            StringValue stringValue = new StringValue();
            stringValue.SetValue(value);
            return stringValue;
        }

        internal override bool HasValidFlags(Options options) { return (3 & (int)options) > 0; }

        internal override int SortOrder { get { return 11000; } }

        public override string ElementName { get { return "created"; } }

        /// <summary>
        /// Created and modified are the only classes in this file with ValueKind 7.
        /// </summary>
        internal override byte ValueKind { get { return 7; } }

    }

    class LastModifiedByElement : TextElement {
        
        public LastModifiedByElement() { }

        public LastModifiedByElement(string value) : base(value) { }

        // Overrides

        public override XmlNode Copy(bool isDeep) {

            // As with the other copies here, the result keeps the text, but SetText drops any
            // child group on the copy.
            return this.Finish<LastModifiedByElement>(isDeep);
        }

        internal override ChildElement CreateValue(string value) {

            StringValue stringValue = new StringValue();
            stringValue.SetValue(value);
            return stringValue;
        }

        internal override bool HasValidFlags(Options options) { return (3 & (int)options) > 0; }

        internal override int SortOrder { get { return 11000; } }

        public override string ElementName { get { return "lastModifiedBy"; } }

        /// <summary>
        /// ValueKind 2 is shared with lastPrinted, category, contentStatus, contentType and
        /// keywords.
        /// </summary>
        internal override byte ValueKind { get { return 2; } }

    }

    /// <summary>
    /// Unlike created and modified, lastPrinted writes no xsi:type attribute and keeps only the
    /// inherited attributes.
    /// </summary>
    class LastPrintedElement : TextElement {
        
        public LastPrintedElement() { }

        public LastPrintedElement(string value) : base(value) { }

        // Overrides

        public override XmlNode Copy(bool isDeep) {

            return this.Finish<LastPrintedElement>(isDeep);
        }

        internal override ChildElement CreateValue(string value) {

            StringValue stringValue = new StringValue();
            stringValue.SetValue(value);
            return stringValue;
        }

        internal override bool HasValidFlags(Options options) { return (3 & (int)options) > 0; }

        internal override int SortOrder { get { return 11000; } }

        public override string ElementName { get { return "lastPrinted"; } }

        internal override byte ValueKind { get { return 2; } }

    }

    class ModifiedElement : TextElement {
        
        public ModifiedElement() { }

        public ModifiedElement(string value) : base(value) { }

        // Overrides

        internal override void WriteAttributes(System.Xml.XmlWriter xmlWriter) {

            // Same attribute as CreatedElement: xsi:type set to the qualified name W3CDTF in the
            // terms namespace, written ahead of the base attributes.
            xmlWriter.WriteStartAttribute("type", "http://www.w3.org/2001/XMLSchema-instance");

            xmlWriter.WriteQualifiedName("W3CDTF", "http://purl.org/dc/terms/");

            xmlWriter.WriteEndAttribute();

            // The base attributes follow; leaving out this call would drop them from the output.
            base.WriteAttributes(xmlWriter);
        }

        public override XmlNode Copy(bool isDeep) {

            return this.Finish<ModifiedElement>(isDeep);
        }

        internal override ChildElement CreateValue(string value) {

            StringValue stringValue = new StringValue();
            stringValue.SetValue(value);
            return stringValue;
        }

        internal override bool HasValidFlags(Options options) { return (3 & (int)options) > 0; }

        internal override int SortOrder { get { return 11000; } }

        public override string ElementName { get { return "modified"; } }

        internal override byte ValueKind { get { return 7; } }

    }

            class CategoryElement : TextElement {
                
                public CategoryElement() { }

                /// <summary>
                /// The parameterless constructor leaves RawText null, while this one stores the
                /// given string.
                /// </summary>
                public CategoryElement(string value) : base(value) { }

                // Overrides

                public override XmlNode Copy(bool isDeep) {

                    return this.Finish<CategoryElement>(isDeep);
                }

                internal override ChildElement CreateValue(string value) {

                    StringValue stringValue = new StringValue();
                    stringValue.SetValue(value);
                    // The returned value carries the string unchanged; no parsing or checking
                    // happens here.
                    return stringValue;
                }

                internal override bool HasValidFlags(Options options) { return (3 & (int)options) > 0; }

                internal override int SortOrder { get { return 11000; } }

                public override string ElementName { get { return "category"; } }

                /// <summary>
                /// Category uses ValueKind 2 yet builds the same StringValue as creator, which uses
                /// 6.
                /// </summary>
                internal override byte ValueKind { get { return 2; } }
            }

            class ContentStatusElement : TextElement {
                
                public ContentStatusElement() { }

                public ContentStatusElement(string value) : base(value) { }

                // Overrides

                public override XmlNode Copy(bool isDeep) {

                    return this.Finish<ContentStatusElement>(isDeep);
                }

                internal override ChildElement CreateValue(string value) {

                    StringValue stringValue = new StringValue();
                    stringValue.SetValue(value);
                    return stringValue;
                }

                internal override bool HasValidFlags(Options options) { return (3 & (int)options) > 0; }

                internal override int SortOrder { get { return 11000; } }

                /// <summary>
                /// Written with this exact casing, since XML names are case-sensitive.
                /// </summary>
                public override string ElementName { get { return "contentStatus"; } }

                internal override byte ValueKind { get { return 2; } }
            }

            class ContentTypeElement : TextElement {
                
                public ContentTypeElement() { }

                public ContentTypeElement(string value) : base(value) { }

                // Overrides

                public override XmlNode Copy(bool isDeep) {

                    // Copy keeps the exact subclass, so a copied contentType is still written
                    // under its own name.
                    return this.Finish<ContentTypeElement>(isDeep);
                }

                internal override ChildElement CreateValue(string value) {

                    StringValue stringValue = new StringValue();
                    stringValue.SetValue(value);
                    return stringValue;
                }

                /// <summary>
                /// Uses the same two-bit options test as every other class in this file.
                /// </summary>
                internal override bool HasValidFlags(Options options) { return (3 & (int)options) > 0; }

                internal override int SortOrder { get { return 11000; } }

                public override string ElementName { get { return "contentType"; } }

                internal override byte ValueKind { get { return 2; } }
            }

            class KeywordsElement : TextElement {
                
                public KeywordsElement() { }

                public KeywordsElement(string value) : base(value) { }

                // Overrides

                public override XmlNode Copy(bool isDeep) {

                    // The copy's text is the whole keyword string as one value; nothing here
                    // splits it.
                    return this.Finish<KeywordsElement>(isDeep);
                }

                internal override ChildElement CreateValue(string value) {

                    StringValue stringValue = new StringValue();
                    stringValue.SetValue(value);
                    return stringValue;
                }

                internal override bool HasValidFlags(Options options) { return (3 & (int)options) > 0; }

                internal override int SortOrder { get { return 11000; } }

                public override string ElementName { get { return "keywords"; } }

                /// <summary>
                /// Like the other ValueKind 2 classes, keywords still wraps its content in a
                /// StringValue.
                /// </summary>
                internal override byte ValueKind { get { return 2; } }
            }
