namespace Valrozo.Barcodes
{
    /// <summary>
    /// 旋转角度, 当前只支持90度的倍数.
    /// </summary>
    public enum RotationAngle
    {
        /// <summary>
        /// 0度.
        /// </summary>
        Degree0 = 0,

        /// <summary>
        /// 90度.
        /// </summary>
        Degree90 = 90,

        /// <summary>
        /// 180度.
        /// </summary>
        Degree180 = 180,

        /// <summary>
        /// 270度.
        /// </summary>
        Degree270 = 270,
    }
}
