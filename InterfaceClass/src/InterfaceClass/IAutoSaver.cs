namespace InterfaceClass
{
    public interface IAutoSaver
    {
        void AutoSave();
    }
}
