namespace InterfaceClass
{
    public interface ICalculationHost
    {
        void ToggleBigResult();
    }
}
