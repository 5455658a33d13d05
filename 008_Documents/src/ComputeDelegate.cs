internal delegate object ComputeDelegate();
