/*
 * Two plain property bags, one for the core properties and one for the application properties,
 * with no logic or checks. Dates, flags and most counts are nullable so that an unset value
 * differs from zero or false. Several numeric-looking values, such as Characters,
 * CharactersWithSpaces, DocumentSecurity and HiddenSlides, are kept as strings and are not parsed
 * here.
 */
using System;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// The core document properties of the package (docProps/core.xml).
    /// </summary>
    public class CoreFileProperties
    {
        public string Title { get; set; }

        public string Subject { get; set; }

        public string Creator { get; set; }

        public string Keywords { get; set; }

        public string Description { get; set; }

        public string LastModifiedBy { get; set; }

        /// <summary>
        /// Revision is a string, not a number, so it is kept exactly as given.
        /// </summary>
        public string Revision { get; set; }

        /// <summary>
        /// LastPrinted, Created and Modified keep whatever DateTimeKind they are given; nothing
        /// here converts them.
        /// </summary>
        public DateTime? LastPrinted { get; set; }

        public DateTime? Created { get; set; }

        public DateTime? Modified { get; set; }

        public string Category { get; set; }

        public string Identifier { get; set; }

        public string ContentType { get; set; }

        public string Language { get; set; }

        public string Version { get; set; }

        public string ContentStatus { get; set; }
    }

    /// <summary>
    /// The application properties of the document (docProps/app.xml).
    /// </summary>
    public class ExtendedFileProperties
    {
        public string Application { get; set; }

        public string ApplicationVersion { get; set; }

        public string Characters { get; set; }

        public string CharactersWithSpaces { get; set; }

        public string Company { get; set; }

        public string DigitalSignature { get; set; }

        public string DocumentSecurity { get; set; }

        public string HiddenSlides { get; set; }

        public bool? HyperlinksChanged { get; set; }

        public int? Lines { get; set; }

        public bool? LinksUpToDate { get; set; }

        public string Manager { get; set; }

        public int? MultimediaClips { get; set; }

        public int? Notes { get; set; }

        public int? Pages { get; set; }

        public int? Paragraphs { get; set; }

        public string PresentationFormat { get; set; }

        public bool? ScaleCrop { get; set; }

        public bool? SharedDocument { get; set; }

        public int? Slides { get; set; }

        public string Template { get; set; }

        /// <summary>
        /// TotalTime is the only long; the other counts are int?.
        /// </summary>
        public long? TotalTime { get; set; }

        public int? Words { get; set; }
    }
}
