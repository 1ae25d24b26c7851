/*
 * Keys and display names for the SailPlay discount and payment systems, a current-screen key, and
 * the PIN the DI module uses for iiko authentication.
 */
namespace Plugin.SailPlay
{
    public static class Consts
    {
        public const string SailPlayDiscountSystemKey = "sailplay discount";
        public const string SailPlayDiscountSystemName = "SailPlay discount";
        public const string IikoCurrentScreenKey = "current-iiko-screen";

        public const string SailPlaySystemKey = "sailplaypay";
        public const string SailPlaySystemName = "SailPlay Pay";
        public const string IikoUserPin = "<iiko-user-pin>";
    }
}
