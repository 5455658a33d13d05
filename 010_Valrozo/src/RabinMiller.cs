/*
 * Tests whether a BigInteger is probably prime with the Rabin-Miller method. IsProbablePrime sends
 * values under 33 bits to the small-prime-base test and larger ones to the random-base test. Both
 * write n-1 as d times 2^cb, raise bases to d modulo n through a ModularReducer, and repeat for a
 * round count that GetIterCount derives from a bit length and scales by the Multiplier.
 */
using System;

/// <summary>
/// Rabin-Miller 素性检测算法。
/// </summary>
sealed class RabinMiller {
#region Words

private RabinMiller() {
  // do nothing.
}

/// <summary>
/// 根据大整数的位数和倍率计算检测的轮数。
/// </summary>
/// <param name="n">当前的大整数。</param>
/// <param name="c">检测轮数的倍率。</param>
/// <returns>检测的轮数。</returns>
static int GetIterCount(BigInteger n, Multiplier c) {
  int len = n.BitCount();
  int count;

  // Fewer rounds are needed as the bit length grows; for example, 120 bits gives 18 rounds.
  if (len <= 100)
    count = 27;
  else if (len <= 150)
    count = 18;
  else if (len <= 200)
    count = 15;
  else if (len <= 250)
    count = 12;
  else if (len <= 300)
    count = 9;
  else if (len <= 350)
    count = 8;
  else if (len <= 400)
    count = 7;
  else if (len <= 500)
    count = 6;
  else if (len <= 600)
    count = 5;
  else if (len <= 800)
    count = 4;
  else if (len <= 1250)
    count = 3;
  else
    count = 2;

  switch (c) {
    case Multiplier.Quarter:
      // With Quarter, 27 becomes 27 >> 2 = 6, while 2 becomes 0 and is raised to the minimum of 1.
      count >>= 2;
      return (count != 0) ? count : 1;

    case Multiplier.Half:
      count >>= 1;
      return (count != 0) ? count : 1;

    case Multiplier.Full:
      return count;

    case Multiplier.Double:
      return count << 1;

    case Multiplier.Quadruple:
      return count << 2;

    case Multiplier.Unsupported:
      throw new Exception("The Rabin-Miller test can not be executed in a way such that its results are provable");

    default:
      throw new ArgumentOutOfRangeException("confidence");
  }
}

/// <summary>
/// 按大整数的位数选择算法，确定一个大整数是否为素数。
/// </summary>
/// <param name="n">需要测试的数。</param>
/// <param name="Level">检测轮数的倍率。</param>
/// <returns>如果是素数则返回 true。如果不是素数则返回 false。</returns>
public static bool IsProbablePrime(BigInteger n, Multiplier Level) {
  if (n.BitCount() < 33)
    return IsProbablePrimeSmall(n, Level);

  return IsProbablePrimeLarge(n, Level);
}

/// <summary>
/// 使用随机底数的 Rabin-Miller 算法确定一个大整数是否为素数。
/// </summary>
/// <param name="n">需要测试的数。</param>
/// <param name="Level">检测轮数的倍率。</param>
/// <returns>如果是素数则返回 true。如果不是素数则返回 false。</returns>
public static bool IsProbablePrimeLarge(BigInteger n, Multiplier Level) {
  int bits = n.BitCount();
  // The round count comes from the bit length of bits itself; for a 1024-bit n that is 11 bits, so
  // Full gives 27 rounds.
  int cl = GetIterCount((BigInteger)bits, Level);

  BigInteger n1 = n - 1;

  int cb = n1.LowestSetBit();
  BigInteger d = n1 >> cb;
  BigInteger.ModularReducer li = new BigInteger.ModularReducer(n);

  BigInteger nb = null;

  // Above 100 bits, the first round uses base 2 instead of a random base.
  if (bits > 100)
    nb = li.Pow(2u, d);

  for (int i = 0; i < cl; i++) {
    if (i > 0 || nb == null) {
      BigInteger a;
      do {
        // Bases are drawn again until 2 < a < n-1.
        a = BigInteger.GenerateRandom(bits);
      } while (a <= 2 || a >= n1);

      nb = li.Pow(a, d);
    }

    if (nb == 1u)
      continue;

    // Squaring to 1 before reaching n-1 means a nontrivial square root of 1 exists, so n is
    // composite.
    for (int j = 0; j < cb && nb != n1; j++) {
      nb = li.Pow(nb, 2);

      if (nb == 1u)
        return false;
    }

    if (nb != n1)
      return false;
  }

  return true;
}

/// <summary>
/// 使用以小素数为底数的 Miller-Rabin 算法确定一个大整数是否为素数。
/// </summary>
/// <param name="n">需要测试的数。</param>
/// <param name="Level">检测轮数的倍率。</param>
/// <returns>如果是素数则返回 true。如果不是素数则返回 false。</returns>
public static bool IsProbablePrimeSmall(BigInteger n, Multiplier Level) {
  int bi = GetIterCount(n, Level);

  BigInteger b = n - 1;

  int cb = b.LowestSetBit();
  BigInteger u = b >> cb;
  BigInteger.ModularReducer gi = new BigInteger.ModularReducer(n);

  for (int i = 0; i < bi; i++) {
    // The bases are the first bi small primes, and n equal to one of them is prime.
    if (n == BigInteger.SmallPrimes[i])
      return true;

    BigInteger g = gi.Pow(BigInteger.SmallPrimes[i], u);

    if (g == 1u)
      continue;

    bool found = false;
    for (int j = 0; j < cb; j++) {
      if (g == b) {
        found = true;
        break;
      }

      g = (g * g) % n;
    }

    // g never reached n-1, so n fails for this base.
    if (!found)
      return false;
  }

  return true;
}
#endregion
}
