namespace InterfaceClass
{
    public interface ICalculationHost
    {
        void mc();
    }
}
