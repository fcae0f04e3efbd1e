namespace InterfaceClass
{
    public interface IResultView
    {
        string typeStr { get; set; }
        string spriteStr { get; set; }
        void SaveFile(string a);
    }
}
