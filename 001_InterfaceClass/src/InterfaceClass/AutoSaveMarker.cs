namespace InterfaceClass
{
    public interface AutoSaveMarker
    {
        bool isAutoFileExist { get; }
        void bvo();
        void bvp();
    }
}
