namespace InterfaceClass
{
    public interface IResettable
    {
    }
}
