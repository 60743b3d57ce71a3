namespace IXVOTRO.Controls.CarouselPage_KeyDown
{
    /// <summary>
    /// Povel klávesnice odovzdaný do CarouselPage_KeyDown.OnKeyCommand. Nikto ho zatiaľ neposiela,
    /// preto nemá členov.
    /// </summary>
    public enum KeyCommand
    {
    }
}
