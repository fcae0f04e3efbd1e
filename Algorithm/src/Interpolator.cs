namespace Algorithm
{
    public class Interpolator
    {
        private double[] xValues;

        private double[] yValues;

        public void SetXValues(double[] values)
        {
            this.xValues = values;
        }

        public void SetYValues(double[] values)
        {
            this.yValues = values;
        }

        public double InterpolateValue(double x)
        {
            if (x <= this.xValues[0])
            {
                return this.yValues[0];
            }
            for (int i = 1; i < this.xValues.Length; i++)
            {
                if (x <= this.xValues[i])
                {
                    double ratio = (x - this.xValues[i - 1]) / (this.xValues[i] - this.xValues[i - 1]);
                    return this.yValues[i - 1] + ratio * (this.yValues[i] - this.yValues[i - 1]);
                }
            }
            return this.yValues[this.yValues.Length - 1];
        }
    }
}
