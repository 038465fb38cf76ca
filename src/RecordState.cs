namespace ImagePro
{
    /// <summary>What ParameterForm is doing with the current SETUP row.</summary>
    public enum RecordState
    {
        INSERT,
        UPDATE,
        DELETE,
        QUERY
    }
}
