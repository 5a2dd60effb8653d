/*
 * Builds the data-management settings list, which shows the stored counts of brands, vehicles,
 * fads, ergs, lorbeviks and scans read from storage keys, plus a delete-all item wired to
 * OnDeleteAction. Deleting clears the business database through tools.RunTask while the interface
 * is blocked. On success it fires DataManagedEvent, rebuilds the list so the counts are read
 * again, and refreshes the view. On failure it shows a translated snackbar.
 */
using System;
using System.Collections.Generic;
using core.Enums.Controllers;
using core.Enums.Utils;
using core.Events;
using core.Interfaces.Controllers;
using core.Utils;
using static core.PCL;


namespace core.Controllers.Settings
{
	class SettingsDataManagementController : Controller<ISettingsDataManagementView>, ISettingsDataManagementController
	{
		public List<SettingsElement> Elements { get; private set; }
		public SettingsDataManagementController(IView pView) : base(pView)
		{
			BuildSettingsElements();
		}

		/// <summary>
		/// Elements is replaced with a new list on every call, so the counts are only current as of
		/// the last call. The stubs pad both ends, and IDs run 0 to 6 in display order. The
		/// trailing true on the first item and the false, true on the delete item are the
		/// top-section and bottom-section flags.
		/// </summary>
		private void BuildSettingsElements()
		{
			Elements = new List<SettingsElement>
			{
				new SettingsStub(),
				new SettingsDescriptionItem(
					0,
					ESettingsDataManagementItem.Brands.I18n(),
					storage.GetLongValue("NUMBER_BRANDS_KEY").ToString(),
					false,
					null,
					true
				),
				new SettingsDescriptionItem(
					1,
					ESettingsDataManagementItem.Vehicles.I18n(),
					storage.GetLongValue("NUMBER_VEHICLES_KEY").ToString(),
					false
				),
				new SettingsDescriptionItem(
					2,
					ESettingsDataManagementItem.Fads.I18n(),
					storage.GetLongValue("NUMBER_FADS_KEY").ToString(),
					false
				),
				new SettingsDescriptionItem(
					3,
					ESettingsDataManagementItem.Ergs.I18n(),
					storage.GetLongValue("NUMBER_ERGS_KEY").ToString(),
					false
				),
				new SettingsDescriptionItem(
					4,
					ESettingsDataManagementItem.Lorbeviks.I18n(),
					storage.GetLongValue("NUMBER_LORBEVIKS_KEY").ToString(),
					false
				),
				new SettingsDescriptionItem(
					5,
					ESettingsDataManagementItem.Scans.I18n(),
					storage.GetLongValue("NUMBER_SCANS_KEY").ToString(),
					false
				),
				new SettingsImageItem(
					6,
					ESettingsDataManagementItem.DeleteAll.I18n(),
					true,
					OnDeleteAction,
					EImage.Icon_Delete_All_Black,
					false,
					true
				),
				new SettingsStub()
			};
		}

		/// <summary>
		/// The unblock after the await runs only once tools.RunTask has completed, so the interface
		/// stays blocked while the database is being cleared.
		/// </summary>
		public async void OnDeleteAction()
		{
			View.BlockUserInterface();

			await tools.RunTask(
				() => storage.ClearBusinessDatabase(),
				() =>
				{
					// HomeController reacts to DataManagedEvent by setting GetSessionSilently, so
					// the next session response shows no update popup.
					FireEvent(new DataManagedEvent());
					BuildSettingsElements();
					View.RefreshElements();
				},
				() =>
				{
					View.DisplaySnackbar("SettingsDataManagementDeleteActionError".Translate());
				}
			);

			View.UnblockUserInterface();
		}
	}
}
