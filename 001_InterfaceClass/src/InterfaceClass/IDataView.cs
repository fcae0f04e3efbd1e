namespace InterfaceClass
{
    public interface IDataView
    {
        void k();
    }
}
