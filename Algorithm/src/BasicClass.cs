using System.Collections.Generic;

namespace Algorithm
{
    public abstract class BasicClass
    {
        public abstract List<string> resultOutput();

        public abstract List<string> simpleResultOutput();

        public abstract void calculation();

        public abstract void parameterCalculate();
    }
}
