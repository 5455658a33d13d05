/// <summary>
/// 提供素数生成与检测的基础操作。此类为抽象类。
/// </summary>
abstract class PrimeTester {
#region Words

/// <summary>
/// 初始化 PrimeTester 类的新实例。
/// </summary>
protected PrimeTester() {
  // do nothing
}

/// <summary>
/// 生成一个素数。
/// </summary>
/// <param name="bits">素数的位数。</param>
/// <returns>素数。</returns>
public abstract BigInteger Generate(int bits);
#endregion
#region Properties

/// <summary>
/// 获取检测轮数的倍率。
/// </summary>
public virtual Multiplier Scale {
  // Full keeps the round count from the bit-length table unchanged.
  get { return Multiplier.Full; }
}

/// <summary>
/// 获取用于检测素数的方法。
/// </summary>
public virtual PrimeTestDelegate Test {
  get { return new PrimeTestDelegate(RabinMiller.IsProbablePrimeLarge); }
}

/// <summary>
/// 获取阈值。
/// </summary>
public virtual int Threshold {
  get { return 4000; }
}
#endregion
#region Methods

/// <summary>
/// 使用素数检测方法来确定一个大整数是否为素数。
/// </summary>
/// <param name="n">需要测试的数。</param>
/// <returns>如果是素数则返回 true。如果不是素数则返回 false。</returns>
protected bool Check(BigInteger n) {
  // The round count comes from Scale and the test from Test, so overriding either property changes
  // this check.
  return this.Test(n, Scale);
}
#endregion
}
