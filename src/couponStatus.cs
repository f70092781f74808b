/// <summary>
/// The answer of PlayerData.CheckCouponCodes.
/// </summary>
public enum couponStatus
{
    wrong,
    already,
    right
}
