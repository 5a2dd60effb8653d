/*
 * Drives a RecyclerView from a list of settings elements by turning each element's runtime type
 * into an integer view-type code. GetItemViewType picks the code, OnCreateViewHolder inflates the
 * layout and holder for that code, and OnBindViewHolder recognises the holder's type and hands it
 * the element at the same position, cast to the matching element type. The three methods must stay
 * in step, so a new element kind needs a code, a case and a binding branch. The element list is
 * held by reference, and Update swaps it and forces a full rebind.
 */
using System.Collections.Generic;
using Android.Content;
using AndroidX.RecyclerView.Widget;
using Android.Util;
using Android.Views;
using core.Controllers.Settings;
using static core.PCL;
using Android.Widget;
namespace lorbevik.Droid.Controllers.Settings
{
    using View = Android.Views.View;
    class SettingsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Held by reference, not copied. ItemCount and binding read the caller's own list, but the
        /// RecyclerView only learns that the list changed through Update.
        /// </summary>
        private List<SettingsElement> elements;

        private Context context;

        /// <summary>
        /// Stores both arguments as given without checks. pElements must be non-null before the
        /// first layout pass reads ItemCount.
        /// </summary>
        public SettingsAdapter(Context pContext, List<SettingsElement> pElements)
        {
            this.context = pContext;
            this.elements = pElements;
        }

        /// <summary>
        /// Replaces the whole list and calls NotifyDataSetChanged. The RecyclerView then treats
        /// every row as changed and rebinds all visible rows, with no per-item change animations.
        /// </summary>
        public void Update(List<SettingsElement> pElements)
        {
            elements = pElements;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Count is read on every call, so a null list from the constructor or Update throws here.
        /// </summary>
        public override int ItemCount => elements.Count;

        /// <summary>
        /// Checks run top to bottom and the first match wins. An element that is an instance of
        /// several listed types gets the earliest code, so reordering the checks can change its
        /// layout. The codes do not follow check order (SettingsImageDescriptionItem gives 11,
        /// SettingsSwitchItem gives 8) and must match the cases in OnCreateViewHolder.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (elements[position] is SettingsSection)
            {
                return 0;
            }
            if (elements[position] is SettingsButtonItem)
            {
                return 5;
            }
            if (elements[position] is SettingsImageDescriptionItem)
            {
                return 11;
            }
            if (elements[position] is SettingsDescriptionImageItem)
            {
                return 6;
            }
            if (elements[position] is SettingsDescriptionItem)
            {
                return 3;
            }
            if (elements[position] is SettingsSwitchItem)
            {
                return 8;
            }
            if (elements[position] is SettingsRadioItem)
            {
                return 7;
            }
            if (elements[position] is SettingsImageItem)
            {
                return 9;
            }
            if (elements[position] is SettingsItem)
            {
                return 1;
            }
            if (elements[position] is SettingsNavigationDescriptionItem)
            {
                return 4;
            }
            if (elements[position] is SettingsNavigationItem)
            {
                return 2;
            }
            if (elements[position] is SettingsStub)
            {
                return 10;
            }

            // Any other element kind yields -1, and OnCreateViewHolder has no case for it.
            return -1;
        }

        /// <summary>
        /// Each case inflates its layout against parent without attaching it (attachToRoot false),
        /// because the RecyclerView attaches item views itself. Passing parent still lets the
        /// layout's own layout parameters apply.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {

            // For example, a SettingsRadioItem gets code 7 from GetItemViewType and lands here on
            // element_settings_radio_item with a SettingsRadioItemViewHolder.
            switch (viewType)
            {
                case 0:
                    View settingsSectionView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.element_settings_section, parent, false);
                    return new SettingsSectionViewHolder(settingsSectionView);
                case 1:
                    View settingsItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.element_settings_item, parent, false);
                    return new SettingsItemViewHolder(settingsItemView);
                case 2:
                    View settingsNavigationItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.element_settings_navigation_item, parent, false);
                    return new SettingsNavigationItemViewHolder(settingsNavigationItemView);
                case 3:
                    View settingsDescriptionItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.element_settings_description_item, parent, false);
                    return new SettingsDescriptionItemViewHolder(settingsDescriptionItemView);
                case 4:
                    View settingsNavigationDescriptionItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.element_settings_navigation_description_item, parent, false);
                    return new SettingsNavigationDescriptionItemViewHolder(settingsNavigationDescriptionItemView);
                case 5:
                    View settingsButtonItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.element_settings_button_item, parent, false);
                    return new SettingsButtonItemViewHolder(settingsButtonItemView);
                case 6:
                    View settingsDescriptionImageItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.element_settings_description_image_item, parent, false);
                    return new SettingsDescriptionImageItemViewHolder(settingsDescriptionImageItemView);
                case 7:
                    View settingsRadioItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.element_settings_radio_item, parent, false);
                    return new SettingsRadioItemViewHolder(settingsRadioItemView);
                case 8:
                    View settingsSwitchItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.element_settings_switch_item, parent, false);
                    return new SettingsSwitchItemViewHolder(settingsSwitchItemView);
                case 9:
                    View settingsImageItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.element_settings_image_item, parent, false);
                    return new SettingsImageItemViewHolder(settingsImageItemView);
                case 10:
                    View settingsStubView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.element_settings_stub, parent, false);
                    return new SettingsStubViewHolder(settingsStubView);
                case 11:
                    View settingsImageDescriptionItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.element_settings_image_description_item, parent, false);
                    return new SettingsImageDescriptionItemViewHolder(settingsImageDescriptionItemView);
            }
            // Reached for -1 or any code without a case, and null is returned instead of a holder.
            return null;
        }

        /// <summary>
        /// Dispatches on the holder's type, not the element's, and casts the element with as. If
        /// the holder and the element at a position ever disagree, the cast yields null and SetData
        /// receives null. Each matching branch returns, so exactly one SetData runs per bind.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is SettingsSectionViewHolder sectionViewHolder)
            {
                sectionViewHolder.SetData(elements[position] as SettingsSection);
                return;
            }

            if (holder is SettingsItemViewHolder itemViewHolder)
            {
                itemViewHolder.SetData(elements[position] as SettingsItem);
                return;
            }

            if (holder is SettingsNavigationItemViewHolder navigationItemViewHolder)
            {
                navigationItemViewHolder.SetData(elements[position] as SettingsNavigationItem);
                return;
            }

            if (holder is SettingsDescriptionItemViewHolder descriptionItemViewHolder)
            {
                descriptionItemViewHolder.SetData(elements[position] as SettingsDescriptionItem);
                return;
            }

            if (holder is SettingsNavigationDescriptionItemViewHolder navigationDescriptionItemViewHolder)
            {
                navigationDescriptionItemViewHolder.SetData(elements[position] as SettingsNavigationDescriptionItem);
                return;
            }

            if (holder is SettingsButtonItemViewHolder buttonItemViewHolder)
            {
                buttonItemViewHolder.SetData(elements[position] as SettingsButtonItem);
                return;
            }

            if (holder is SettingsDescriptionImageItemViewHolder descriptionImageItemViewHolder)
            {
                descriptionImageItemViewHolder.SetData(elements[position] as SettingsDescriptionImageItem);
                return;
            }

            if (holder is SettingsRadioItemViewHolder radioItemViewHolder)
            {
                radioItemViewHolder.SetData(elements[position] as SettingsRadioItem);
                return;
            }

            if (holder is SettingsSwitchItemViewHolder switchItemViewHolder)
            {
                switchItemViewHolder.SetData(elements[position] as SettingsSwitchItem);
                return;
            }

            if (holder is SettingsImageItemViewHolder imageItemViewHolder)
            {
                imageItemViewHolder.SetData(elements[position] as SettingsImageItem);
                return;
            }
            // A SettingsStubViewHolder falls through every check here, so stub rows keep their
            // inflated layout with nothing bound to them.
            if (holder is SettingsImageDescriptionItemViewHolder imageDescriptionItemViewHolder)
            {
                imageDescriptionItemViewHolder.SetData(elements[position] as SettingsImageDescriptionItem);
                return;
            }
        }
    }
}
