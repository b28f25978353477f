namespace Tower
{
    /// <summary>
    /// Search limit handed to CPlayerInput.CalculatePath. Movement is the 5000 the other walks
    /// pass.
    /// </summary>
    public enum EPathing
    {
        Movement = 5000,
    }
}
