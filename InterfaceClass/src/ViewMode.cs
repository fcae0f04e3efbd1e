public enum ViewMode
{
    InputData,
    BigResultOutput
}
