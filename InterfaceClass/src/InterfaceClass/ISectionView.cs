namespace InterfaceClass
{
    public interface ISectionView
    {
    }
}
