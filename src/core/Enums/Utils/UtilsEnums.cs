/*
 * Launch mode and image identifiers shared across the app.
 */
namespace core.Enums.Utils
{
    /// <summary>
    /// APP_LINK makes MainActivity finish on the first home back press, with no confirmation toast.
    /// </summary>
    public enum EAppLaunchMode
    {
        CLASSIC,
        APP_LINK
    }

    /// <summary>
    /// Undefined is the first member, so a default (0) EImage means no image. Generic icons and
    /// images come first, then brand icons. Because values are implicit, inserting a member
    /// renumbers all later ones.
    /// </summary>
    internal enum EImage
    {
        Undefined,
        Icon_Close_Black,
        Icon_Full_Arrow_Left_Black,
        Icon_Arrow_Right_Black,
        Icon_Scan_Black,
        Icon_List_Black,
        Icon_History_Black,
        Icon_Settings_Black,
        Icon_Radio_Checked_Black,
        Icon_Radio_Unchecked_Black,
        Icon_Sync_Black,
        Icon_Copy_Black,
        Icon_Flash_On_Black,
        Icon_Flash_Off_Black,
        Icon_Delete_All_Black,
        Icon_Search_Black,
        Icon_Image_Black,
        Icon_Check_Circle_Outline_Black,
        Icon_Error_Circle_Outline_Black,
        Icon_Electric_Black,
        Icon_Info_Black,
        Icon_Favorited_Black,
        Icon_UnFavorited_Black,
        Icon_Language_Black,
        Image_History_Black,
        Image_Update_Black,
        Image_Image_Search_Black,
        Image_List_Black,
        Image_Favorite_Black,
        Image_Innovation,
        /// <summary>
        /// Brand icons start here.
        /// </summary>
        Icon_Daihatsu,
        Icon_Dodge,
        Icon_Ds,
        Icon_E_Wolf,
        Icon_Infiniti,
        Icon_Isuzu,
        Icon_Jaguar,
        Icon_Jeep,
        Icon_Karabag,
        Icon_Lada,
        Icon_Lancia,
        Icon_Lexus,
        Icon_Mazda,
        Icon_Mercedes,
        Icon_Mitsubishi,
        Icon_Nissan,
        Icon_Opel,
        Icon_Porsche,
        Icon_Renault,
        Icon_Renault_Trucks,
        Icon_Suzuki,
        Icon_Tesla,
        Icon_Alfa_Romeo,
        Icon_Dacia,
        Icon_Fiat,
        Icon_Peugeot,
        Icon_Smart,
        Icon_Bmw,
        Icon_Subaru,
        Icon_Maybach,
        Icon_Ford,
        Icon_Abarth,
        Icon_Chevrolet,
        Icon_Saab,
        Icon_Skoda,
        Icon_Toyota,
        Icon_Citroen,
        Icon_Volkswagen,
        Icon_Audi,
        Icon_Chrysler,
        Icon_Honda,
        Icon_Hyundai,
        Icon_Kia,
        Icon_Landrover,
        Icon_Seat,
        Icon_Mini,
        Icon_Volvo,
        Icon_Gruau,
        Icon_Irizar,
        Icon_Luis,
        Icon_Semitan,
        Icon_Think_City,
        Icon_Ssangyong,
        Icon_Cadillac,
        Icon_Iveco,
        Icon_Heuliez_Bus,
        Icon_Bluebus,
        Icon_Magirus,
        Icon_Maserati,
        Icon_Stivo,
        Icon_Nio,
        Icon_Mg,
        Icon_Lynk_Co,
        Icon_Genesis,
        Icon_Polestar,
        Icon_Cupra,
        Icon_Aiways,
        Icon_Aston_Martin,
        Icon_Bentley,
        Icon_Byd,
        Icon_Mobilize,
        Icon_Ora,
        Icon_Rolls_Royce,
        Icon_Safra,
        Icon_Wey
    }
}
