namespace InterfaceClass
{
    public interface IAutoSaver
    {
        void _IsOtherSceneButton();
    }
}
