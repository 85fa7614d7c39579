namespace DefaultUtility {
    /// <summary>
    /// The axis a UI element is moved along.
    /// </summary>
    public enum ResultAxis {
        X,
        Y
    }
}
