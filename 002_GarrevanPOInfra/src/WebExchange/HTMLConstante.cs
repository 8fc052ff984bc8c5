namespace Garrevan.PO.Infra.WebExchange
{
    /// <summary>
    /// Opening of the mail templates and the content ids that Exchange attaches the inline images
    /// under.
    /// </summary>
    public static class HTMLConstante
    {
        public static string HTML_CONST = "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head><body>";
        public static string ImagemInicio = "AMLv2420811042604163857763898532@SCWT298CTO";
        public static string ImagemFinal = "AMLv2420811042604163857753959440@SCWT298CTO";
    }
}
