public enum ViewMode
{
    InputData,
    BigResultOutput,
    NormalMode
}
