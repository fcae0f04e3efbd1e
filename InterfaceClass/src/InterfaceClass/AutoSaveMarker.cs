namespace InterfaceClass
{
    public interface AutoSaveMarker
    {
        bool isAutoFileExist { get; }
        void DeclineAutoFile();
        void ConfirmAutoFile();
    }
}
