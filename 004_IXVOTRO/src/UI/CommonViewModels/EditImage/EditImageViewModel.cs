namespace IXVOTRO.UI.CommonViewModels.EditImage
{
    /// <summary>
    /// EditImageViewModel
    /// provides the logic for the EditImagePage.
    /// </summary>
    class EditImageViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="EditImageViewModel"/>.
        /// </summary>
        public EditImageViewModel()
        {
        }
    }
}
