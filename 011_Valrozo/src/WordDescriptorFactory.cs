/// <summary>Creates the relative area tokens (<see cref="WordDescriptor"/>, ptgAreaN) of shared formulas.</summary>
internal class WordDescriptorFactory : UnsupportedTokenFactory
{
	internal override FormulaToken Create()
	{
		return new WordDescriptor();
	}

	internal override FormulaToken CreateFromTextWithFormat(string text, Document2 document)
	{
		return new WordDescriptor(text, document);
	}
}
