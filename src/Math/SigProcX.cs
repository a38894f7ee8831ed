/*
 * Smooths a series of position samples into estimated position and velocity with an alpha-beta
 * style filter whose state stays in the instance fields between calls.
 */
namespace Sellaza.Core.Math
{
    public class SigProcX
    {
        public double AlphaGain = 0.1;
        public double BetaGain = 0.05;
        private bool init2;
        private double _A;
        private double _B;
        private double _G;
        private double _pos;
        private double _vel;

        public void AddObservation(bool init, double currentPosition, ref double estimatedPosition,
            ref double estimatedVelocity)
        {
            double tmpB;

            // A call with init true seeds the state from the sample and returns without writing
            // the ref outputs; without one, the estimates start from zero.
            if (init)
            {
                _A = currentPosition;
                _B = 0;
                _G = 0;
                _vel = 0;
                _pos = currentPosition;
                init2 = true;
                return;
            }

            if (init2)
            {
                _vel = (currentPosition - _pos);
                _pos = currentPosition;
                init2 = false;
            }
            else
            {
                _vel = (currentPosition - _pos);
                _pos = currentPosition;
            }

            // Let's update the offset and velocity in two different steps to make it clearer the what is going on.
            _A = ((1 - AlphaGain) * (_A + _B + 0.5 * _G) + AlphaGain * _pos);
            tmpB = (1 - BetaGain) * (_B + _G);
            _B = (tmpB + BetaGain * _vel);

            estimatedPosition = _A;
            estimatedVelocity = _B;
        }
    }
}
