namespace InterfaceClass
{
    public interface INodeSaver
    {
        void InitOutput();
        void UpdateResult();
    }
}
