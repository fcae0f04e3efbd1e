namespace InterfaceClass
{
    public interface IUnitPanel
    {
        void GoBack();
    }
}
