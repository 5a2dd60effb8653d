/*
 * Maps EImage values to generated Android drawable resource IDs and loads them through
 * ContextCompat, optionally tinted. GetDrawableResource is a flat switch in which each member
 * points to the drawable whose name is the member name in lower case; a value without a case
 * yields 0. Both GetDrawable overloads call it, so a member added to EImage shows nothing here
 * until a case is added for it.
 */
using core.Enums.Utils;

namespace lorbevik.Droid.Utils
{
    using Android.Graphics;
    using Android.Content;
    using Android.Runtime;
    using AndroidX.Core.Content;
    using Android.Graphics.Drawables;

    /// <summary>
    /// Provede konverzi <see cref="EImage"/> na urcity android obrazek
    /// </summary>
    static class EImageExtension
    {
        /// <summary>
        /// Resource.Drawable is generated by the build from the drawable resources, so each case
        /// compiles only while that drawable exists. Example: EImage.Icon_Search_Black gives
        /// Resource.Drawable.icon_search_black, the ID of the drawable named icon_search_black.
        /// </summary>
        public static int GetDrawableResource(this EImage pElement)
        {
            // Case order does not affect the lookup. The cases run in four groups: black icons,
            // entries without a colour suffix, more black icons, then the Image_ entries.
            switch (pElement)
            {
                // Underscores and the _Black suffix carry over into the resource name, as in
                // Icon_Full_Arrow_Left_Black and icon_full_arrow_left_black; nothing in this
                // switch changes colour.
                case EImage.Icon_Full_Arrow_Left_Black:
                    return Resource.Drawable.icon_full_arrow_left_black;
                case EImage.Icon_Arrow_Right_Black:
                    return Resource.Drawable.icon_arrow_right_black;
                case EImage.Icon_Close_Black:
                    return Resource.Drawable.icon_close_black;
                case EImage.Icon_Scan_Black:
                    return Resource.Drawable.icon_scan_black;
                case EImage.Icon_List_Black:
                    return Resource.Drawable.icon_list_black;
                case EImage.Icon_History_Black:
                    return Resource.Drawable.icon_history_black;
                case EImage.Icon_Settings_Black:
                    return Resource.Drawable.icon_settings_black;
                case EImage.Icon_Radio_Checked_Black:
                    return Resource.Drawable.icon_radio_checked_black;
                case EImage.Icon_Radio_Unchecked_Black:
                    return Resource.Drawable.icon_radio_unchecked_black;
                case EImage.Icon_Sync_Black:
                    return Resource.Drawable.icon_sync_black;
                case EImage.Icon_Copy_Black:
                    return Resource.Drawable.icon_copy_black;
                case EImage.Icon_Flash_On_Black:
                    return Resource.Drawable.icon_flash_on_black;
                case EImage.Icon_Flash_Off_Black:
                    return Resource.Drawable.icon_flash_off_black;
                case EImage.Icon_Delete_All_Black:
                    return Resource.Drawable.icon_delete_all_black;
                case EImage.Icon_Image_Black:
                    return Resource.Drawable.icon_image_black;
                case EImage.Icon_Check_Circle_Outline_Black:
                    return Resource.Drawable.icon_check_circle_outline_black;
                case EImage.Icon_Error_Circle_Outline_Black:
                    return Resource.Drawable.icon_error_circle_outline_black;
                case EImage.Icon_Search_Black:
                    return Resource.Drawable.icon_search_black;
                // From here the names carry no colour suffix until Icon_Electric_Black. The
                // mapping rule is the same, and any tint depends only on which GetDrawable
                // overload a caller uses.
                case EImage.Icon_Daihatsu:
                    return Resource.Drawable.icon_daihatsu;
                case EImage.Icon_Dodge:
                    return Resource.Drawable.icon_dodge;
                case EImage.Icon_Ds:
                    return Resource.Drawable.icon_ds;
                case EImage.Icon_E_Wolf:
                    return Resource.Drawable.icon_e_wolf;
                case EImage.Icon_Infiniti:
                    return Resource.Drawable.icon_infiniti;
                case EImage.Icon_Isuzu:
                    return Resource.Drawable.icon_isuzu;
                case EImage.Icon_Jaguar:
                    return Resource.Drawable.icon_jaguar;
                case EImage.Icon_Jeep:
                    return Resource.Drawable.icon_jeep;
                case EImage.Icon_Karabag:
                    return Resource.Drawable.icon_karabag;
                case EImage.Icon_Lada:
                    return Resource.Drawable.icon_lada;
                case EImage.Icon_Lancia:
                    return Resource.Drawable.icon_lancia;
                case EImage.Icon_Lexus:
                    return Resource.Drawable.icon_lexus;
                case EImage.Icon_Mazda:
                    return Resource.Drawable.icon_mazda;
                case EImage.Icon_Mercedes:
                    return Resource.Drawable.icon_mercedes;
                case EImage.Icon_Mitsubishi:
                    return Resource.Drawable.icon_mitsubishi;
                case EImage.Icon_Nissan:
                    return Resource.Drawable.icon_nissan;
                case EImage.Icon_Opel:
                    return Resource.Drawable.icon_opel;
                case EImage.Icon_Porsche:
                    return Resource.Drawable.icon_porsche;
                case EImage.Icon_Renault:
                    return Resource.Drawable.icon_renault;
                case EImage.Icon_Suzuki:
                    return Resource.Drawable.icon_suzuki;
                case EImage.Icon_Tesla:
                    return Resource.Drawable.icon_tesla;
                case EImage.Icon_Alfa_Romeo:
                    return Resource.Drawable.icon_alfa_romeo;
                case EImage.Icon_Dacia:
                    return Resource.Drawable.icon_dacia;
                case EImage.Icon_Fiat:
                    return Resource.Drawable.icon_fiat;
                case EImage.Icon_Peugeot:
                    return Resource.Drawable.icon_peugeot;
                case EImage.Icon_Smart:
                    return Resource.Drawable.icon_smart;
                case EImage.Icon_Bmw:
                    return Resource.Drawable.icon_bmw;
                case EImage.Icon_Subaru:
                    return Resource.Drawable.icon_subaru;
                case EImage.Icon_Maybach:
                    return Resource.Drawable.icon_maybach;
                case EImage.Icon_Ford:
                    return Resource.Drawable.icon_ford;
                case EImage.Icon_Abarth:
                    return Resource.Drawable.icon_abarth;
                case EImage.Icon_Chevrolet:
                    return Resource.Drawable.icon_chevrolet;
                case EImage.Icon_Saab:
                    return Resource.Drawable.icon_saab;
                case EImage.Icon_Skoda:
                    return Resource.Drawable.icon_skoda;
                case EImage.Icon_Toyota:
                    return Resource.Drawable.icon_toyota;
                case EImage.Icon_Citroen:
                    return Resource.Drawable.icon_citroen;
                case EImage.Icon_Volkswagen:
                    return Resource.Drawable.icon_volkswagen;
                case EImage.Icon_Audi:
                    return Resource.Drawable.icon_audi;
                case EImage.Icon_Chrysler:
                    return Resource.Drawable.icon_chrysler;
                case EImage.Icon_Honda:
                    return Resource.Drawable.icon_honda;
                case EImage.Icon_Hyundai:
                    return Resource.Drawable.icon_hyundai;
                case EImage.Icon_Kia:
                    return Resource.Drawable.icon_kia;
                case EImage.Icon_Landrover:
                    return Resource.Drawable.icon_landrover;
                case EImage.Icon_Seat:
                    return Resource.Drawable.icon_seat;
                case EImage.Icon_Mini:
                    return Resource.Drawable.icon_mini;
                case EImage.Icon_Volvo:
                    return Resource.Drawable.icon_volvo;
                case EImage.Icon_Gruau:
                    return Resource.Drawable.icon_gruau;
                case EImage.Icon_Irizar:
                    return Resource.Drawable.icon_irizar;
                case EImage.Icon_Luis:
                    return Resource.Drawable.icon_luis;
                case EImage.Icon_Semitan:
                    return Resource.Drawable.icon_semitan;
                case EImage.Icon_Think_City:
                    return Resource.Drawable.icon_think_city;
                case EImage.Icon_Ssangyong:
                    return Resource.Drawable.icon_ssangyong;
                case EImage.Icon_Cadillac:
                    return Resource.Drawable.icon_cadillac;
                case EImage.Icon_Iveco:
                    return Resource.Drawable.icon_iveco;
                case EImage.Icon_Heuliez_Bus:
                    return Resource.Drawable.icon_heuliez_bus;
                case EImage.Icon_Bluebus:
                    return Resource.Drawable.icon_bluebus;
                case EImage.Icon_Magirus:
                    return Resource.Drawable.icon_magirus;
                case EImage.Icon_Maserati:
                    return Resource.Drawable.icon_maserati;
                case EImage.Icon_Stivo:
                    return Resource.Drawable.icon_stivo;
                case EImage.Icon_Polestar:
                    return Resource.Drawable.icon_polestar;
                case EImage.Icon_Lynk_Co:
                    return Resource.Drawable.icon_lynk_co;
                case EImage.Icon_Nio:
                    return Resource.Drawable.icon_nio;
                case EImage.Icon_Mg:
                    return Resource.Drawable.icon_mg;
                case EImage.Icon_Genesis:
                    return Resource.Drawable.icon_genesis;
                case EImage.Icon_Cupra:
                    return Resource.Drawable.icon_cupra;
                case EImage.Icon_Renault_Trucks:
                    return Resource.Drawable.icon_renault_trucks;
                case EImage.Icon_Aiways:
                    return Resource.Drawable.icon_aiways;
                case EImage.Icon_Aston_Martin:
                    return Resource.Drawable.icon_aston_martin;
                case EImage.Icon_Bentley:
                    return Resource.Drawable.icon_bentley;
                case EImage.Icon_Byd:
                    return Resource.Drawable.icon_byd;
                case EImage.Icon_Mobilize:
                    return Resource.Drawable.icon_mobilize;
                case EImage.Icon_Ora:
                    return Resource.Drawable.icon_ora;
                case EImage.Icon_Rolls_Royce:
                    return Resource.Drawable.icon_rolls_royce;
                case EImage.Icon_Safra:
                    return Resource.Drawable.icon_safra;
                case EImage.Icon_Wey:
                    return Resource.Drawable.icon_wey;
                // The _Black suffix returns here and runs through Icon_Language_Black.
                case EImage.Icon_Electric_Black:
                    return Resource.Drawable.icon_electric_black;
                case EImage.Icon_Info_Black:
                    return Resource.Drawable.icon_info_black;
                case EImage.Icon_Favorited_Black:
                    return Resource.Drawable.icon_favorited_black;
                case EImage.Icon_UnFavorited_Black:
                    return Resource.Drawable.icon_unfavorited_black;
                case EImage.Icon_Language_Black:
                    return Resource.Drawable.icon_language_black;
                // Image_ members map to drawables with the image_ prefix, so Image_List_Black and
                // Icon_List_Black are two distinct resources.
                case EImage.Image_History_Black:
                    return Resource.Drawable.image_history_black;
                case EImage.Image_Update_Black:
                    return Resource.Drawable.image_update_black;
                case EImage.Image_Image_Search_Black:
                    return Resource.Drawable.image_image_search_black;
                case EImage.Image_List_Black:
                    return Resource.Drawable.image_list_black;
                case EImage.Image_Favorite_Black:
                    return Resource.Drawable.image_favorite_black;
                // Image_Innovation is the only Image_ member without a colour suffix.
                case EImage.Image_Innovation:
                    return Resource.Drawable.image_innovation;
                // Any member without a case, and any integer cast to EImage outside the listed
                // values, lands here and returns 0. Android does not assign 0 as a resource ID, so
                // code that takes the ID directly can test for 0 to find an unmapped value; the
                // GetDrawable overloads pass it on without testing.
                default:
                    return default(int);
            }
        }

        /// <summary>
        /// Loads the drawable for pElement and tints it with pColor. Example: Icon_Close_Black with
        /// Color.Red yields the close icon with its drawn pixels in red and its transparent pixels
        /// unchanged.
        /// </summary>
        public static Drawable GetDrawable(this EImage pElement, Context pContext, Color pColor)
        {
            var drawable = ContextCompat.GetDrawable(pContext, pElement.GetDrawableResource());
            // Drawables loaded from one resource share a constant state. Mutate gives this
            // instance its own state, so the colour filter below does not tint other users of the
            // same icon.
            drawable.Mutate();
            // SrcAtop draws pColor only where the drawable already has pixels and keeps their
            // alpha, so the icon's shape survives and only its colour changes; the filter replaces
            // any earlier filter on this instance.
            drawable.SetColorFilter(pColor, PorterDuff.Mode.SrcAtop);
            return drawable;
        }
    
        /// <summary>
        /// Returns the drawable untinted and without Mutate, so a filter set on the result later
        /// can reach other drawables sharing its state; the overload above mutates before tinting.
        /// </summary>
        public static Drawable GetDrawable(this EImage pElement, Context pContext)
        {
            // The resource ID, including 0 for an unmapped member, goes straight to ContextCompat.
            return ContextCompat.GetDrawable(pContext, pElement.GetDrawableResource());
        }
    }
}
