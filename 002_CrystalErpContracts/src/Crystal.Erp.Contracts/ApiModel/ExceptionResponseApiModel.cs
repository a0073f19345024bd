namespace Crystal.Erp.Contracts.ApiModel
{
    /// <summary>
    /// Carries only a text description of an error back to callers.
    /// </summary>
    public class ExceptionResponseApiModel
    {
        public string Description { get; set; }
    }
}
