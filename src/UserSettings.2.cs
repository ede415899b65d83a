namespace Com.Cyvavel.GalleryCreator
{
    public enum TranslateDirection
    {
        Reading,
        Writing
    }

    public enum PreferredFileFormat
    {
        INI,
        XML
    }
}
