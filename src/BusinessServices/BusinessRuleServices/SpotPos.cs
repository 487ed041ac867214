namespace TVAMS.BusinessServices.BusinessRuleServices
{
    /// <summary>
    /// Vị trí book của một spot: A thường, AP thường chờ ưu tiên, 1-3 đầu CUT, D-F cuối CUT; None là chưa chọn.
    /// </summary>
    public enum SpotPos
    {
        None,
        PosA,
        PosAP,
        Pos1,
        Pos2,
        Pos3,
        PosD,
        PosE,
        PosF
    }
}
