namespace raldanex
{
    /// <summary>
    /// The picture button and check box of the forms: the designers name it png, the class stands
    /// as CheckablePictureBox.
    /// </summary>
    public class png : CheckablePictureBox
    {
    }
}
