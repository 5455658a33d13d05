namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// The property ids of the summary information property set (MS-OLEPS PIDSI).
	/// </summary>
	internal enum SummaryPropertyId
	{
		Title = 2,
		Subject = 3,
		Author = 4,
		Keywords = 5,
		Comments = 6,
		Template = 7,
		LastSavedBy = 8,
		RevisionNumber = 9,
		TotalEditingTime = 10,
		LastPrinted = 11,
		CreateTime = 12,
		LastSavedTime = 13,
		Pages = 14,
		Words = 15,
		Characters = 16,
		NameOfApplication = 18,
		Security = 19
	}

	/// <summary>
	/// The property ids of the document summary information property set (MS-OLEPS PIDDSI).
	/// </summary>
	internal enum DocumentPropertyId
	{
		Category = 2,
		Format = 3,
		Bytes = 4,
		Lines = 5,
		Paragraphs = 6,
		Slides = 7,
		Notes = 8,
		HiddenSlides = 9,
		MultimediaClips = 10,
		ScaleCrop = 11,
		HeadingPairs = 12,
		TitlesOfParts = 13,
		Manager = 14,
		Company = 15,
		LinksUpToDate = 16,
		CharactersWithSpaces = 17,
		Version = 23
	}
}
