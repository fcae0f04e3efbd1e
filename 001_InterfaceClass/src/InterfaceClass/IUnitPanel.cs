namespace InterfaceClass
{
    public interface IUnitPanel
    {
        void f();
    }
}
