using Valrozo.Imaging.Processing;

/// <summary>
/// The demo's kernels on Valrozo.Imaging's 3x3 convolution: the result is divided by the kernel sum
/// where it is not zero, so a flat area keeps its brightness.
/// </summary>
public class ConvolutionKernel : Convolution3X3Effect {
    public ConvolutionKernel(int[,] kernel) : base(kernel) {
        int sum = 0;
        foreach (int coefficient in kernel) {
            sum += coefficient;
        }
        if (sum != 0) {
            Factor = sum;
        }
    }
}
