public enum AppResources
{
    GameImage1,
    GameImage2,
    GameImage3,
    HelpImage,
    SectionImage
}
