namespace SydaTia.Game
{
    // Serialized on PrivacyPanel.
    public enum PrivacyType
    {
        WebEye = 0,
        SelsaLia = 1
    }
}
