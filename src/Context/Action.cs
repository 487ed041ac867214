namespace TVAMS.Context
{
    /// <summary>
    /// Flags shared by the screens.
    /// </summary>
    public static class Action
    {
        /// <summary>
        /// true when the rows of the booking grid must be built again.
        /// </summary>
        public static bool InValidateBookingVOs { get; set; }
    }
}
