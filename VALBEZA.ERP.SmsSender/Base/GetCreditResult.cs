namespace VALBEZA.ERP.SmsSender.Base
{
    /// <summary>
    /// Credit is null when the gateway reported none.
    /// </summary>
    public class GetCreditResult
    {
        public bool HasError { get; set; }
        public string ErrorMessage { get; set; }
        public decimal? Credit { get; set; }
    }
}
