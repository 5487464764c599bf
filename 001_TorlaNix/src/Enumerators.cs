namespace TorlaNix
{
    /// <summary>
    /// Results of the document searches, and the ids of the issuing screens in the forms list.
    /// </summary>
    public static class Response
    {
        public const int sdSuccess = 0;
        public const int sdUnsuccess = 1;
        public const int sdNoConnection = -6;

        public const int WHLocationUnique = 1;

        public const int fIssnDocument = 7;
        public const int fRestrictionsIssnDocument = 16;
        public const int fIssnByOpAndGroup = 17;
    }

    /// <summary>
    /// Sale document types, as the server sends them in DocumentType.
    /// </summary>
    public enum DocType
    {
        dtSale = 0,
        dtPicking = 1,
        dtTask = 2,
        dtSp = 6
    }

    /// <summary>
    /// Id in the forms list of the page that opens a picked receipt.
    /// </summary>
    public static class ScreenType
    {
        public const int fMain = 6;
    }

    public static class TargetLocation
    {
        public const int Storehouse = 0;
    }

    public class Enumerators
    {
        /// <summary>
        /// Answers of the server to a booked quantity; NoConnection is set by the client when the
        /// request could not be sent.
        /// </summary>
        public enum RequestResult
        {
            Succes = 0,
            DBError = 1,
            GeneralError = -1,
            NoConnection = -6,
            NAAvailableItem = 6,
            Failed = 7
        }

        public enum FormTypes
        {
            MenuForm = 1
        }

        public enum StatisticType
        {
            CurrentDocument = 1
        }
    }
}
