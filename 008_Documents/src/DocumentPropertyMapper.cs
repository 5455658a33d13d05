/*
 * Moves document metadata between the program's own holders (core properties, extended properties,
 * thumbnail) and either package parts or System.IO.Packaging's PackageProperties. The write
 * methods create one typed XML element per value that is set and give it text, turning dates,
 * booleans and numbers into strings. The read methods reverse this, parsing text back into the
 * holder's types, while the two copy methods move core values in either direction with the
 * PackageProperties API. All methods are static and keep no state, so each call works only on the
 * two objects passed in.
 */
using System;
using System.Xml;
using System.IO.Packaging;
using Valrozo.Documents;
using Valrozo.Documents.Spreadsheets;

/// <summary>
/// Provides utility functions relative to the package.
/// </summary>
internal class DocumentPropertyMapper
{
	/// <summary>
	/// Builds the core properties part from the holder: every non-null value becomes a new element
	/// added to the part's content. Null values produce no element at all, so an absent property
	/// and an unset one look the same in the output. The order of the if blocks decides the order
	/// in which elements are added.
	/// </summary>
	public static void WriteCoreProperties(
		CoreFileProperties    packageProperties,
		PackagePropertiesPart  corePropertiesPart
		)
	{
		// Each local keeps the new element only long enough to set its text after it has been
		// added to the list.
		PropertyElementList    propertiesPart;
		TitleDescriptor        title;
		CategoryElement        category;
		ContentStatusElement   contentStatus;
		ContentTypeElement     contentType;
		CreatorElement         creator;
		DescriptionElement     description;
		IdentifierElement      identifier;
		KeywordsElement        keywords;
		LanguageElement        language;
		LastModifiedByElement  lastModifiedBy;
		LastPrintedElement     lastPrinted;
		RevisionProperty       revision;
		SubjectDescriptor      subject;
		VersionDescriptor      version;
		CreatedElement         created;
		ModifiedElement        modified;


		// Read once; every element below is added to this same list, so the part must already have
		// content before this method is called.
		propertiesPart = corePropertiesPart.Content;

		if (packageProperties.Title != null)
		{
			// The element is added first and its text set afterwards through the same reference,
			// so the text ends up on the node that sits in the list.
			propertiesPart.Add(title = new TitleDescriptor());
			title.SetText(packageProperties.Title);
		}
		if (packageProperties.Category != null)
		{
			propertiesPart.Add(category = new CategoryElement());
			category.SetText(packageProperties.Category);
		}
		if (packageProperties.ContentStatus != null)
		{
			propertiesPart.Add(contentStatus = new ContentStatusElement());
			contentStatus.SetText(packageProperties.ContentStatus);
		}
		if (packageProperties.ContentType != null)
		{
			propertiesPart.Add(contentType = new ContentTypeElement());
			contentType.SetText(packageProperties.ContentType);
		}
		if (packageProperties.Creator != null)
		{
			propertiesPart.Add(creator = new CreatorElement());
			creator.SetText(packageProperties.Creator);
		}
		if (packageProperties.Description != null)
		{
			propertiesPart.Add(description = new DescriptionElement());
			description.SetText(packageProperties.Description);
		}
		if (packageProperties.Identifier != null)
		{
			propertiesPart.Add(identifier = new IdentifierElement());
			identifier.SetText(packageProperties.Identifier);
		}
		if (packageProperties.Keywords != null)
		{
			propertiesPart.Add(keywords = new KeywordsElement());
			keywords.SetText(packageProperties.Keywords);
		}
		if (packageProperties.Language != null)
		{
			propertiesPart.Add(language = new LanguageElement());
			language.SetText(packageProperties.Language);
		}
		if (packageProperties.LastModifiedBy != null)
		{
			propertiesPart.Add(lastModifiedBy = new LastModifiedByElement());
			lastModifiedBy.SetText(packageProperties.LastModifiedBy);
		}
		// Dates are turned into UTC before formatting and always get seven fraction digits and a
		// literal Z. For example, a UTC time of 14:05:09.1234567 is written as
		// ...T14:05:09.1234567Z. A local time is shifted by its offset first.
		if (packageProperties.LastPrinted != null)
		{
			propertiesPart.Add(lastPrinted = new LastPrintedElement());
			lastPrinted.SetText(XmlConvert.ToString(packageProperties.LastPrinted.Value.ToUniversalTime(), "yyyy-MM-ddTHH:mm:ss.fffffffZ"));
		}
		if (packageProperties.Revision != null)
		{
			propertiesPart.Add(revision = new RevisionProperty());
			revision.SetText(packageProperties.Revision);
		}
		if (packageProperties.Subject != null)
		{
			propertiesPart.Add(subject = new SubjectDescriptor());
			subject.SetText(packageProperties.Subject);
		}
		if (packageProperties.Version != null)
		{
			propertiesPart.Add(version = new VersionDescriptor());
			version.SetText(packageProperties.Version);
		}
		// Created and Modified use the same UTC format as LastPrinted, so all three dates in the
		// part look alike.
		if (packageProperties.Created != null)
		{
			propertiesPart.Add(created = new CreatedElement());
			created.SetText(XmlConvert.ToString(packageProperties.Created.Value.ToUniversalTime(), "yyyy-MM-ddTHH:mm:ss.fffffffZ"));
		}
		if (packageProperties.Modified != null)
		{
			propertiesPart.Add(modified = new ModifiedElement());
			modified.SetText(XmlConvert.ToString(packageProperties.Modified.Value.ToUniversalTime(), "yyyy-MM-ddTHH:mm:ss.fffffffZ"));
		}
	} //DocumentPropertyMapper.WriteCoreProperties



	/// <summary>
	/// Copies core values into the packaging API's property set. Only non-null values are assigned,
	/// so a null in the holder never clears a value already stored in the target. Dates are
	/// assigned as they are, with no UTC change, unlike WriteCoreProperties.
	/// </summary>
	public static void CopyToPackageProperties(
		CoreFileProperties  packageProperties,
		PackageProperties apiPackageProperties
		)
	{
		if (packageProperties.Title != null)
		{
			apiPackageProperties.Title = packageProperties.Title;
		}
		if (packageProperties.Creator != null)
		{
			apiPackageProperties.Creator = packageProperties.Creator;
		}
		if (packageProperties.LastModifiedBy != null)
		{
			apiPackageProperties.LastModifiedBy = packageProperties.LastModifiedBy;
		}
		if (packageProperties.Revision != null)
		{
			apiPackageProperties.Revision = packageProperties.Revision;
		}
		if (packageProperties.Created != null)
		{
			// Created, Modified and LastPrinted move as nullable dates; the null check keeps an
			// existing date in the target when the holder has none.
			apiPackageProperties.Created = packageProperties.Created;
		}
		if (packageProperties.Modified != null)
		{
			apiPackageProperties.Modified = packageProperties.Modified;
		}
		if (packageProperties.Category != null)
		{
			apiPackageProperties.Category = packageProperties.Category;
		}
		if (packageProperties.ContentStatus != null)
		{
			apiPackageProperties.ContentStatus = packageProperties.ContentStatus;
		}
		if (packageProperties.ContentType != null)
		{
			apiPackageProperties.ContentType = packageProperties.ContentType;
		}
		if (packageProperties.Description != null)
		{
			apiPackageProperties.Description = packageProperties.Description;
		}
		if (packageProperties.Identifier != null)
		{
			apiPackageProperties.Identifier = packageProperties.Identifier;
		}
		if (packageProperties.Keywords != null)
		{
			apiPackageProperties.Keywords = packageProperties.Keywords;
		}
		if (packageProperties.Language != null)
		{
			apiPackageProperties.Language = packageProperties.Language;
		}
		if (packageProperties.LastPrinted != null)
		{
			apiPackageProperties.LastPrinted = packageProperties.LastPrinted;
		}
		if (packageProperties.Subject != null)
		{
			apiPackageProperties.Subject = packageProperties.Subject;
		}
		if (packageProperties.Version != null)
		{
			apiPackageProperties.Version = packageProperties.Version;
		}
	}



	/// <summary>
	/// Mirror of CopyToPackageProperties: fills the holder from the packaging API. A null in the
	/// source leaves the holder's current value, so values set before this call survive when the
	/// package lacks them.
	/// </summary>
	public static void CopyFromPackageProperties(
		PackageProperties apiPackageProperties,
		CoreFileProperties    packageProperties
		)
	{
		if (apiPackageProperties.Title != null)
			packageProperties.Title = apiPackageProperties.Title;

		if (apiPackageProperties.Creator != null)
			packageProperties.Creator = apiPackageProperties.Creator;

		if (apiPackageProperties.LastModifiedBy != null)
			packageProperties.LastModifiedBy = apiPackageProperties.LastModifiedBy;

		if (apiPackageProperties.Revision != null)
			packageProperties.Revision = apiPackageProperties.Revision;

		if (apiPackageProperties.Created != null)
			packageProperties.Created = apiPackageProperties.Created;

		if (apiPackageProperties.Modified != null)
			packageProperties.Modified = apiPackageProperties.Modified;

		if (apiPackageProperties.Category != null)
			packageProperties.Category = apiPackageProperties.Category;

		if (apiPackageProperties.ContentStatus != null)
			packageProperties.ContentStatus = apiPackageProperties.ContentStatus;

		if (apiPackageProperties.ContentType != null)
			packageProperties.ContentType = apiPackageProperties.ContentType;

		if (apiPackageProperties.Description != null)
			packageProperties.Description = apiPackageProperties.Description;

		if (apiPackageProperties.Identifier != null)
			packageProperties.Identifier = apiPackageProperties.Identifier;

		if (apiPackageProperties.Keywords != null)
			packageProperties.Keywords = apiPackageProperties.Keywords;

		if (apiPackageProperties.Language != null)
			packageProperties.Language = apiPackageProperties.Language;

		if (apiPackageProperties.LastPrinted != null)
			packageProperties.LastPrinted = apiPackageProperties.LastPrinted;

		if (apiPackageProperties.Subject != null)
			packageProperties.Subject = apiPackageProperties.Subject;

		// Version is read here and written back by the matching line in CopyToPackageProperties.
		if (apiPackageProperties.Version != null)
			packageProperties.Version = apiPackageProperties.Version;
	} //DocumentPropertyMapper.CopyFromPackageProperties




	/// <summary>
	/// Builds the extended properties part the same way as the core part: one element per non-null
	/// value, added and then given text. Strings go in as they are, integers through ToString, and
	/// booleans through XmlConvert, which writes "true" or "false". ReadExtendedProperties parses
	/// both back.
	/// </summary>
	public static void WriteExtendedProperties(
		ExtendedFileProperties     packageProperties,
		ExtendedPropertyPart   extendedPropertiesPart
		)
	{
		ExtendedPropertyList          propertiesPart;
		ApplicationProperty           application;
		ApplicationVersionProperty    applicationVersion;
		CharactersProperty            characters;
		CharactersWithSpacesProperty  charactersWithSpaces;
		CompanyProperty               company;
		DigitalSignatureProperty      digSig;
		DocumentSecurityProperty      docSecurity;
		HiddenSlidesProperty          hiddenSlides;
		HyperlinksChangedProperty     hyperlinksChanged;
		LinesProperty                 lines;
		LinksUpToDateProperty         linksUpToDate;
		ManagerProperty               manager;
		MultimediaClipsProperty       multimediaClips;
		NotesProperty                 notes;
		PagesProperty                 pages;
		ParagraphsProperty            paragraphs;
		PresentationFormatProperty    presentationFormat;
		ScaleCropProperty             scaleCrop;
		SharedDocumentProperty        sharedDocument;
		SlidesProperty                slides;
		TemplateProperty              template;
		TotalTimeProperty             totalTime;
		WordsProperty                 words;

		// Taken once; all elements below are added to this list, so the part's content must exist
		// first.
		propertiesPart = extendedPropertiesPart.Content;

		if (packageProperties.Application != null)
		{
			propertiesPart.Add(application = new ApplicationProperty());
			application.SetText(packageProperties.Application);
		}
		if (packageProperties.ApplicationVersion != null)
		{
			propertiesPart.Add(applicationVersion = new ApplicationVersionProperty());
			applicationVersion.SetText(packageProperties.ApplicationVersion);
		}
		if (packageProperties.Characters != null)
		{
			// Characters and CharactersWithSpaces are passed straight to SetText, so the holder
			// keeps them as text and the reader reads them back as text without parsing.
			propertiesPart.Add(characters = new CharactersProperty());
			characters.SetText(packageProperties.Characters);
		}
		if (packageProperties.CharactersWithSpaces != null)
		{
			propertiesPart.Add(charactersWithSpaces = new CharactersWithSpacesProperty());
			charactersWithSpaces.SetText(packageProperties.CharactersWithSpaces);
		}
		if (packageProperties.Company != null)
		{
			propertiesPart.Add(company = new CompanyProperty());
			company.SetText(packageProperties.Company);
		}
		if (packageProperties.DigitalSignature != null)
		{
			propertiesPart.Add(digSig = new DigitalSignatureProperty());
		}
		if (packageProperties.DocumentSecurity != null)
		{
			// DocumentSecurity is the one value given to the element's constructor instead of
			// through SetText.
			propertiesPart.Add(docSecurity = new DocumentSecurityProperty(packageProperties.DocumentSecurity));
		}
		if (packageProperties.HiddenSlides != null)
		{
			propertiesPart.Add(hiddenSlides = new HiddenSlidesProperty());
			hiddenSlides.SetText(packageProperties.HiddenSlides);
		}
		if (packageProperties.HyperlinksChanged != null)
		{
			propertiesPart.Add(hyperlinksChanged = new HyperlinksChangedProperty());
			// XmlConvert writes booleans in lower case, for example true becomes "true", which
			// ParseBoolean later accepts.
			hyperlinksChanged.SetText(XmlConvert.ToString(packageProperties.HyperlinksChanged.Value));
		}
		// Nullable counts are written with ToString; a Lines value of 42 becomes "42", which
		// Int32.Parse reads back in ReadExtendedProperties.
		if (packageProperties.Lines != null)
		{
			propertiesPart.Add(lines = new LinesProperty());
			lines.SetText(packageProperties.Lines.ToString());
		}
		if (packageProperties.LinksUpToDate != null)
		{
			propertiesPart.Add(linksUpToDate = new LinksUpToDateProperty());
			linksUpToDate.SetText(XmlConvert.ToString(packageProperties.LinksUpToDate.Value));
		}
		if (packageProperties.Manager != null)
		{
			propertiesPart.Add(manager = new ManagerProperty());
			manager.SetText(packageProperties.Manager);
		}
		if (packageProperties.MultimediaClips != null)
		{
			propertiesPart.Add(multimediaClips = new MultimediaClipsProperty());
			multimediaClips.SetText(packageProperties.MultimediaClips.ToString());
		}
		if (packageProperties.Notes != null)
		{
			propertiesPart.Add(notes = new NotesProperty());
			notes.SetText(packageProperties.Notes.ToString());
		}
		if (packageProperties.Pages != null)
		{
			propertiesPart.Add(pages = new PagesProperty());
			pages.SetText(packageProperties.Pages.ToString());
		}
		if (packageProperties.Paragraphs != null)
		{
			propertiesPart.Add(paragraphs = new ParagraphsProperty());
			paragraphs.SetText(packageProperties.Paragraphs.ToString());
		}
		if (packageProperties.PresentationFormat != null)
		{
			propertiesPart.Add(presentationFormat = new PresentationFormatProperty());
			presentationFormat.SetText(packageProperties.PresentationFormat);
		}
		if (packageProperties.ScaleCrop != null)
		{
			propertiesPart.Add(scaleCrop = new ScaleCropProperty());
			scaleCrop.SetText(XmlConvert.ToString(packageProperties.ScaleCrop.Value));
		}
		if (packageProperties.SharedDocument != null)
		{
			propertiesPart.Add(sharedDocument = new SharedDocumentProperty());
			sharedDocument.SetText(XmlConvert.ToString(packageProperties.SharedDocument.Value));
		}
		if (packageProperties.Slides != null)
		{
			propertiesPart.Add(slides = new SlidesProperty());
			slides.SetText(packageProperties.Slides.ToString());
		}
		if (packageProperties.Template != null)
		{
			propertiesPart.Add(template = new TemplateProperty());
			template.SetText(packageProperties.Template.ToString());
		}
		if (packageProperties.TotalTime != null)
		{
			propertiesPart.Add(totalTime = new TotalTimeProperty());
			totalTime.SetText(packageProperties.TotalTime.ToString());
		}
		if (packageProperties.Words != null)
		{
			propertiesPart.Add(words = new WordsProperty());
			words.SetText(packageProperties.Words.ToString());
		}
	} //DocumentPropertyMapper.WriteExtendedProperties



	/// <summary>
	/// Fills the holder from an extended properties part by matching each child node's name. Nodes
	/// with names that have no case are skipped. When a name appears twice, the later node wins
	/// because it is assigned last. The node is cast to the typed class for its name, so a node
	/// whose name matches but whose type differs throws InvalidCastException.
	/// </summary>
	public static void ReadExtendedProperties(
		ExtendedPropertyPart   extendedPropertiesPart,
		ExtendedFileProperties     packageProperties
		)
	{
		ExtendedPropertyList       propertiesPart;

		propertiesPart = extendedPropertiesPart.Content;

		// A part with no content leaves the holder untouched instead of failing.
		if (propertiesPart == null)
			return;

		// Values are assigned as each node is met, so when a parse throws partway through, the
		// fields set before that node keep their new values.
		foreach (XmlNode part in propertiesPart.Parts)
		{
			// The case labels are XML element names, and several are shorter than the holder's
			// member names: AppVersion, DigSig, DocSecurity, MMClips and SharedDoc.
			switch(part.Name)
			{
				case "Application": { packageProperties.Application = ((ApplicationProperty)(part)).Text; break; }
				case "AppVersion": { packageProperties.ApplicationVersion = ((ApplicationVersionProperty)(part)).Text; break; }
				case "Characters": { packageProperties.Characters = ((CharactersProperty)(part)).Text; break; }
				case "CharactersWithSpaces": { packageProperties.CharactersWithSpaces = ((CharactersWithSpacesProperty)(part)).Text; break; }
				case "Company": { packageProperties.Company = ((CompanyProperty)(part)).Text; break; }
				// DigSig keeps its text one level down, under the property's Content, unlike the
				// other properties, which expose Text directly.
				case "DigSig": { packageProperties.DigitalSignature = ((DigitalSignatureProperty)(part)).Content.Text; break; }
				case "DocSecurity": { packageProperties.DocumentSecurity = ((DocumentSecurityProperty)(part)).Text; break; }
				case "HiddenSlides": { packageProperties.HiddenSlides = ((HiddenSlidesProperty)(part)).Text; break; }
				// Booleans accept "1" or "0" as well as "True" or "False", ignoring case, and throw on
				// other text; that exception stops the whole read.
				case "HyperlinksChanged": { packageProperties.HyperlinksChanged = ParseBoolean(((HyperlinksChangedProperty)(part)).Text); break; }
				// Int32.Parse throws FormatException on non-numeric text and OverflowException
				// beyond the Int32 range. For example, "3000000000" fails here even though it is a
				// whole number.
				case "Lines": { packageProperties.Lines = Int32.Parse(((LinesProperty)(part)).Text); break; }
				case "LinksUpToDate": { packageProperties.LinksUpToDate = ParseBoolean(((LinksUpToDateProperty)(part)).Text); break; }
				case "Manager": { packageProperties.Manager = ((ManagerProperty)(part)).Text; break; }
				case "MMClips": { packageProperties.MultimediaClips = Int32.Parse(((MultimediaClipsProperty)(part)).Text); break; }
				case "Notes": { packageProperties.Notes = Int32.Parse(((NotesProperty)(part)).Text); break; }
				case "Pages": { packageProperties.Pages = Int32.Parse(((PagesProperty)(part)).Text); break; }
				case "Paragraphs": { packageProperties.Paragraphs = Int32.Parse(((ParagraphsProperty)(part)).Text); break; }
				case "PresentationFormat": { packageProperties.PresentationFormat = ((PresentationFormatProperty)(part)).Text; break; }
				case "ScaleCrop": { packageProperties.ScaleCrop = ParseBoolean(((ScaleCropProperty)(part)).Text); break; }
				case "SharedDoc": { packageProperties.SharedDocument = ParseBoolean(((SharedDocumentProperty)(part)).Text); break; }
				case "Slides": { packageProperties.Slides = Int32.Parse(((SlidesProperty)(part)).Text); break; }
				case "Template": { packageProperties.Template = ((TemplateProperty)(part)).Text; break; }
				// TotalTime is the only count parsed as Int64, so values above Int32.MaxValue such
				// as "3000000000" are accepted here.
				case "TotalTime": { packageProperties.TotalTime = Int64.Parse(((TotalTimeProperty)(part)).Text); break; }
				case "Words": { packageProperties.Words = Int32.Parse(((WordsProperty)(part)).Text); break; }
			} //switch
		} //foreach
	}

	/// <summary>
	/// Turns element text into a bool. It accepts "1" and "0" first and then whatever Boolean.Parse
	/// accepts.
	/// </summary>
	private static bool ParseBoolean(string text)
	{
		// Trimming lets padded digits match, so " 1 " yields true and "0\n" yields false. Null
		// stays null, skips both checks, and reaches Boolean.Parse, which throws
		// ArgumentNullException.
		string value = (text == null) ? null : text.Trim();
		if (value == "1") return true;
		if (value == "0") return false;
		// The untrimmed text is passed here, but Boolean.Parse ignores surrounding whitespace
		// itself, so " True " still parses to true.
		return Boolean.Parse(text);
	}

	public static void WriteThumbnail(
		Thumbnail       packageThumbnail,
		ThumbnailPart thumbnailPart
		)
	{
	}

	/// <summary>
	/// Fills the thumbnail from its part: the image content is loaded first, then the content type
	/// is taken from the part's MIME type.
	/// </summary>
	public static void ReadThumbnail(
		ThumbnailPart   thumbnailPart,
		Thumbnail         packageThumbnail
		)
	{
		// Read once and handed to Load as it is; nothing here checks it for null or empty.
		var content = thumbnailPart.Content;
		packageThumbnail.Load(content);
		// Set after Load, so whatever content type Load may assign is replaced by the part's MIME
		// type.
		packageThumbnail.ContentType = thumbnailPart.MimeType;
	}

} //class DocumentPropertyMapper
