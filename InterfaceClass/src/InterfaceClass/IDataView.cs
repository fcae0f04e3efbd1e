namespace InterfaceClass
{
    public interface IDataView
    {
        void ClearInputs();
    }
}
