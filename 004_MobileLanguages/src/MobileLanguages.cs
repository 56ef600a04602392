namespace MobileLanguages {
    /// <summary>
    /// Explicit numbers keep each member's int value fixed if members are reordered.
    /// </summary>
    public enum Languages { TURKISH = 0, ENGLISH = 1, ARABIC = 2, GERMANY=3, SORANI=4}  
}
