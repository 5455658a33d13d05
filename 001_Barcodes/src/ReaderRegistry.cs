/// <summary>
/// Builds a processing pipeline from five stages in fixed order: rotated decoding with decoder T0,
/// locating with T0, scanning, results, then decoding. Configure does nothing.
/// </summary>
internal class ReaderRegistry<T0> : PipelineBase where T0 : SymbolDecoder, new()
{
    public ReaderRegistry()
    {
        RotatedDecodeStage<T0> renderStage = new RotatedDecodeStage<T0>();
        LocateStage<T0> locateStage = new LocateStage<T0>();
        ScanStage scanStage = new ScanStage();
        ResultStage resultStage = new ResultStage();
        DecodeStage decodeStage = new DecodeStage();
        base.SetStages(new IProcessingStage[] { renderStage, locateStage, scanStage, resultStage, decodeStage });
    }

    internal override void Configure(DecodeContext context)
    {
    }
}
