namespace InterfaceClass
{
    public interface INodeSaver
    {
        void h();
        void j();
    }
}
