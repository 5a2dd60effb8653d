/*
 * Vehicle energy kinds numbered from 1, so a default value of 0 matches no member.
 */
namespace core.Enums.Models
{
    public enum EVehicleEnergy
    {
        DIESEL_GASOLINE = 1,
        DIESEL_GASOLINE_LPG = 2,
        HYBRID = 3,
        HYDROGEN = 4,
        ELECTRIC = 5,
        CNG = 6,
        LPG = 7,
        LNG = 8,
        OTHER = 9
    }
}
