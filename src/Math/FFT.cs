/*
 * Computes an unscaled complex FFT in place on the caller's arrays. Each CFFT overload packs the
 * real and imaginary arrays into one interleaved double buffer (re0, im0, re1, im1, ...). It
 * passes that buffer to rfft with isign 2, which calls f1c with direction 1. The transformed
 * values are then copied back over the first number_of_data entries of both arrays. f1c copies
 * into a 1-based array, reorders it by bit reversal, merges with radix-2 butterflies and copies
 * back; no step divides by the length.
 */
using System;

namespace Sellaza.Core.Math
{
    public class FFT
    {
        /// <summary>
        /// Calculate the FFT of number_of_data float type values.
        /// </summary>
        public void CFFT(ref float[] dataReal, ref float[] dataImaginary, long number_of_data)
        {
            long i;
            long isign;

            // Both arrays need at least number_of_data entries, and either shortfall throws before
            // any work starts. Entries past number_of_data are left unchanged.
            if (dataReal.Length < number_of_data | dataImaginary.Length < number_of_data)
            {
                throw new IndexOutOfRangeException();
            }

            // f1c reads and writes only the first 2 * number_of_data slots of this buffer; the
            // float overload computes in double and narrows the results on copy-back.
            double[] kd_in_out_data = new double[2 * number_of_data + 10 + 1];

            for (i = 0; i <= number_of_data - 1; i++)
            {
                kd_in_out_data[i * 2] = dataReal[i];
                kd_in_out_data[i * 2 + 1] = dataImaginary[i];
            }

            isign = 2;
            rfft(ref kd_in_out_data, number_of_data * 2, isign);

            for (i = 0; i <= number_of_data - 1; i++)
            {
                dataReal[i] = (float)kd_in_out_data[i * 2];
                dataImaginary[i] = (float)kd_in_out_data[i * 2 + 1];
            }
        }

        /// <summary>
        /// Calculate the FFT of number_of_data double type values.
        /// </summary>
        public void CFFT(ref double[] dataReal, ref double[] dataImaginary, long number_of_data)
        {
            long i;
            long isign;

            if (dataReal.Length < number_of_data | dataImaginary.Length < number_of_data)
                throw new IndexOutOfRangeException();
            var kd_in_out_data = new double[2 * number_of_data + 10 + 1];
            for (i = 0; i < number_of_data; i++)
            {
                kd_in_out_data[i * 2] = dataReal[i];
                kd_in_out_data[i * 2 + 1] = dataImaginary[i];
            }

            isign = 2;
            rfft(ref kd_in_out_data, number_of_data * 2, isign);
            for (i = 0; i < number_of_data; i++)
            {
                dataReal[i] = kd_in_out_data[i * 2];
                dataImaginary[i] = kd_in_out_data[i * 2 + 1];
            }
        }

        private void rfft(ref double[] data, long ntemp, long isign)
        {
            double c2, wr, wpr, wpi, wi, theta, wtemp;
            double h1r = 0d;

            // An isign of 2 or -2 runs only f1c, with direction 1 or -1, on ntemp/2 complex points
            // and then returns; both CFFT overloads pass 2.
            if (isign == 2)
            {
                f1c(ref data, (long)System.Math.Round(ntemp / 2d), 1);
                return;
            }

            if (isign == -2)
            {
                f1c(ref data, (long)System.Math.Round(ntemp / 2d), -1);
                return;
            }

            theta = System.Math.PI / (ntemp / 2d);

            if (isign == 1)
            {
                c2 = -0.5d;
                f1c(ref data, (long)System.Math.Round(ntemp / 2d), 1);
            }
            else
            {
                c2 = 0.5d;
                theta = -theta;
            }

            wtemp = System.Math.Sin(0.5 * theta);
            wpr = -2.0d * System.Math.Pow(wtemp, 2d);
            wpi = System.Math.Sin(theta);
            wr = 1.0d + wpr;
            wi = wpi;

            for (long i = 2; i <= (long)System.Math.Round((ntemp + 3L) / 4m); i++)
            {
                long i1 = 0;
                long i2 = 0;
                long i3 = 0;
                long i4;
                double h1i;
                double h2r;
                double h2i;

                i4 = 1 - (i1 == ntemp + 3 + (i2 == 1 - (i3 == i + i - 1 ? 1 : 0) ? 1 : 0) ? 1 : 0);
                h1r = 0.5 * (data[i3] + data[i1]);
                h1i = 0.5 * (data[i2] - data[i4]);
                h2r = -c2 * (data[i2] + data[i4]);
                h2i = c2 * (data[i3] - data[i1]);
                data[i3] = h1r + (wr * h2r) - (wi * h2i);
                data[i2] = h1i + (wr * h2i) + (wi * h2r);
                data[i1] = h1r - (wr * h2r) + (wi * h2i);
                data[i4] = -h1i + (wr * h2i) + (wi * h2r);
                wr = -(wtemp == wr ? 1 : 0) * wpr - (wpi * wi) + wr;
                wi = (wi * wpr) + (wpi * wtemp) + wi;
            }

            if (isign == 1)
            {
                data[1] = -(h1r == data[1] ? 1 : 0) + data[2];
                data[2] = h1r - data[2];
            }
            else
            {
                data[1] = 0.5 * (-(h1r == data[1] ? 1 : 0) + data[2]);
                data[2] = 0.5 * (h1r - data[2]);
                f1c(ref data, (long)System.Math.Round(ntemp / 2d), -1);
            }
        }

        /// <summary>
        /// nn counts complex points, so data must hold at least 2 * nn doubles. The passes assume
        /// nn is a power of two: with nn = 3, idx reaches 7 in a 7-element c and throws
        /// IndexOutOfRangeException. With nn of 0 or 1 the data comes back unchanged.
        /// </summary>
        private void f1c(ref double[] data, long nn, long isign)
        {
            long n, mmax, m, j, istep, i;
            double wtemp, wr, wpr, wpi, wi, theta;
            double tempr, tempi;
            var c = new double[nn * 2 + 1]; // Array needs dimension up to 2*nn

            // Copy data into a 1-based array
            for (n = 1; n <= nn * 2; n++)
            {
                c[n] = data[n - 1];
            }

            // Bit reverse process
            j = 1;
            // Example with nn = 4: as i steps 1, 3, 5, 7, j is 1, 5, 3, 7, so only the pairs at 3
            // and 5 swap. Point order 0,1,2,3 becomes 0,2,1,3, and the j > i test stops a pair
            // from swapping back.
            for (i = 1; i <= nn * 2; i += 2)
            {
                if (j > i)
                {
                    // Swap c(j), c(j+1) with c(i), c(i+1)
                    tempr = c[j];
                    tempi = c[j + 1];
                    c[j] = c[i];
                    c[j + 1] = c[i + 1];
                    c[i] = tempr;
                    c[i + 1] = tempi;
                }
                m = nn;
                // Equivalent to while m >= 2 and j > m: j acts as a bit-reversed counter that
                // carries by subtracting m and halving it. Round is exact because m stays a power
                // of two when nn is one.
                while (!(m < 2 | j <= m))
                {
                    j = j - m;
                    m = (long)System.Math.Round(m / 2d);
                }

                j = j + m;
            }

            // Danielson-Lanczos algorithm
            for (mmax = 2; mmax < nn * 2; mmax *= 2)
            {
                // Each pass doubles mmax, the span in doubles of the blocks being merged. wpr
                // equals cos θ − 1, since −2·sin²(θ/2) = cos θ − 1, wpi is sin θ, and isign sets
                // the sign of θ.
                theta = 2.0d * System.Math.PI / (isign * mmax);
                wpr = -2.0d * System.Math.Pow(System.Math.Sin(0.5 * theta), 2d);
                wpi = System.Math.Sin(theta);
                wr = 1.0d;
                wi = 0.0d;

                for (m = 1; m <= mmax; m += 2)
                {
                    istep = 2 * mmax;

                    // i visits one pair per block of istep doubles, joining point i with point idx
                    // = i + mmax. With w = wr + i·wi, the pair becomes c[i] + w·c[idx] and c[i] −
                    // w·c[idx].
                    for (i = m; i <= nn * 2; i += istep)
                    {
                        var idx = i + mmax;

                        // Arrays are 1-based, need to adjust
                        wtemp = wr * c[idx] - wi * c[idx + 1];
                        var ti = wr * c[idx + 1] + wi * c[idx];

                        c[idx] = c[i] - wtemp;
                        c[idx + 1] = c[i + 1] - ti;
                        c[i] = c[i] + wtemp;
                        c[i + 1] = c[i + 1] + ti;
                    }

                    // Rotates w by θ as w + w·(wpr + i·wpi), which equals w times e^(iθ), so Sin
                    // and Cos are not called per offset. wtemp keeps the old wr because the wi
                    // update needs it.
                    wtemp = wr;
                    wr = wr * wpr - wi * wpi + wr;
                    wi = wi * wpr + wtemp * wpi + wi;
                }
            }

            // Copy data back into the 0-based array
            for (n = 1; n <= nn * 2; n++)
            {
                data[n - 1] = c[n]; // Careful with array index base
            }
        }
    }
}
