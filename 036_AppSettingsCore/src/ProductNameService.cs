namespace AppSettingsCore
{
    public static class ProductNameService
    {
        /// <summary>
        /// Names the shared, user and document folders, so changing it moves all stored data.
        /// </summary>
        public static readonly string ProductName = "BrilaTro";
    }
}
