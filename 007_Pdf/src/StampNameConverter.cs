using System;

/// <summary>
/// This class provides conversion operations for the <see cref="StampName"/> enum.
/// </summary>
internal static class StampNameConverter
{

    #region Methods (2)

    // Public Static Methods (2) 

    /// <summary>
    /// Converts the specified <see cref="StampName"/> to a <see cref="System.String"/>.
    /// </summary>
    /// <param name="value">The <see cref="StampName"/> that must be converted.</param>
    /// <returns>The <see cref="System.String"/> representing the input value.</returns>
    public static string ToStampLabel(StampName value)
    {
        // The returned labels are the stamp names written as the annotation's Name entry; any
        // value outside the listed members throws ArgumentException.
        switch (value)
        {
            case StampName.Approved:
                return "Approved";
            case StampName.AsIs:
                return "AsIs";
            case StampName.Confidential:
                return "Confidential";
            case StampName.Departmental:
                return "Departmental";
            case StampName.Draft:
                return "Draft";
            case StampName.Experimental:
                return "Experimental";
            case StampName.Expired:
                return "Expired";
            case StampName.Final:
                return "Final";
            case StampName.ForComment:
                return "ForComment";
            case StampName.ForPublicRelease:
                return "ForPublicRelease";
            case StampName.NotApproved:
                return "NotApproved";
            case StampName.NotForPublicRelease:
                return "NotForPublicRelease";
            case StampName.Sold:
                return "Sold";
            case StampName.TopSecret:
                return "TopSecret";
            default:
                throw new ArgumentException();
        }
    }
    /// <summary>
    /// Converts the specified <see cref="System.String"/> to a <see cref="StampName"/>.
    /// </summary>
    /// <param name="value">The <see cref="System.String"/> that must be converted.</param>
    /// <returns>The <see cref="StampName"/> representing the input value.</returns>
    public static StampName ParseStampName(string value)
    {
        // Matching is case-insensitive, so "DRAFT" and "draft" both give Draft; a null value
        // throws from ToLowerInvariant before the switch is reached.
        switch (value.ToLowerInvariant())
        {
            // Each case is the lower-cased form of the label produced by ToStampLabel, so a label
            // read back always parses to the same member.
            case "approved":
                return StampName.Approved;
            case "asis":
                return StampName.AsIs;
            case "confidential":
                return StampName.Confidential;
            case "departmental":
                return StampName.Departmental;
            case "draft":
                return StampName.Draft;
            case "experimental":
                return StampName.Experimental;
            case "expired":
                return StampName.Expired;
            case "final":
                return StampName.Final;
            case "forcomment":
                return StampName.ForComment;
            case "forpublicrelease":
                return StampName.ForPublicRelease;
            case "notapproved":
                return StampName.NotApproved;
            case "notforpublicrelease":
                return StampName.NotForPublicRelease;
            case "sold":
                return StampName.Sold;
            case "topsecret":
                return StampName.TopSecret;
            // Unknown names throw rather than falling back to a default stamp.
            default:
                throw new ArgumentException();
        }
    }

    #endregion Methods

}
