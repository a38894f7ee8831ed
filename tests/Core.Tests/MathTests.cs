/*
 * Checks the transform against known discrete Fourier transform results, the SigProcX observation
 * sequence, the clamp and power-of-two helpers, and the order HumpComparer gives for an
 * abbreviation.
 */
using System;
using Sellaza.Core.Comparers;
using Sellaza.Core.Math;
using Xunit;

namespace Sellaza.Core.Tests;

public class MathTests
{
    [Fact]
    public void FftOfEightOnesIsEightInBinZero()
    {
        var real = new float[] { 1, 1, 1, 1, 1, 1, 1, 1 };
        var imaginary = new float[8];

        new FFT().CFFT(ref real, ref imaginary, 8);

        // Eight equal samples sum into bin zero, 8 × 1 = 8, and every other bin cancels to zero.
        Assert.Equal(new float[] { 8, 0, 0, 0, 0, 0, 0, 0 }, real);
        Assert.Equal(new float[8], imaginary);
    }

    [Fact]
    public void FftOfACosineFillsItsTwoBins()
    {
        var real = new double[8];
        for (var n = 0; n < 8; n++)
            real[n] = System.Math.Cos(2 * System.Math.PI * n / 8);
        var imaginary = new double[8];

        new FFT().CFFT(ref real, ref imaginary, 8);

        // One full cosine cycle over eight samples gives N/2 = 4 in bin 1 and in its mirror bin 7;
        // values are compared to nine decimal places because floating-point rounding leaves tiny
        // residues.
        var expected = new double[] { 0, 4, 0, 0, 0, 0, 0, 4 };
        for (var k = 0; k < 8; k++)
        {
            Assert.Equal(expected[k], real[k], 9);
            Assert.Equal(0, imaginary[k], 9);
        }
    }

    [Fact]
    public void FftThrowsWhenTheArraysAreShorterThanTheCount()
    {
        var real = new double[4];
        var imaginary = new double[2];
        Assert.Throws<IndexOutOfRangeException>(() => new FFT().CFFT(ref real, ref imaginary, 4));
    }

    [Fact]
    public void SmoothingSeedsThenEstimates()
    {
        var filter = new SigProcX();
        double position = -1, velocity = -1;

        // The first observation, flagged true, leaves position and velocity untouched at -1; only
        // the next call writes estimates.
        filter.AddObservation(true, 0, ref position, ref velocity);
        Assert.Equal((-1d, -1d), (position, velocity));

        filter.AddObservation(false, 10, ref position, ref velocity);
        Assert.Equal(1, position, 9);
        Assert.Equal(0.5, velocity, 9);
    }

    [Fact]
    public void ClampsAndFloorsToAPowerOfTwo()
    {
        Assert.Equal(3, MathUtil.Clamp(5, 0, 3));
        Assert.Equal(0.0, MathUtil.Clamp(-1.5, 0.0, 3.0));
        Assert.Equal(1.0, MathUtil.Clamp01(1.5));
        // 100 lies between 64 and 128, so it floors to 64; an exact power of two is returned
        // unchanged.
        Assert.Equal(64, MathUtil.FloorToPowerOfTwo(100));
        Assert.Equal(64, MathUtil.FloorToPowerOfTwo(64));
    }

    [Fact]
    public void HumpComparerRanksPrefixThenCapitalsThenOrder()
    {
        var names = new[] { "Grave", "GetValue", "apple", "gvalue" };

        Array.Sort(names, new HumpComparer("gv"));

        // "gvalue" starts with the query, "GetValue" matches it through its capitals G and V, and
        // the two names that match neither way come last.
        Assert.Equal(new[] { "gvalue", "GetValue", "apple", "Grave" }, names);
    }
}
