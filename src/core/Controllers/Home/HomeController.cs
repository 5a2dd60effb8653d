/*
 * Base home-screen controller that holds the four tab sub-controllers, which subclasses create in
 * InitializeControllers. It checks the app session on focus, drives the data update and routes
 * app-link and other events. The update path runs from the session success, to an UpdatePopup
 * firing DataUpdateEvent, to CatchEvent opening the modal, to GetAppUpdateRequest. On success the
 * update zip is extracted, its JSON is read into the database, flags are set, and five seconds
 * later DataUpdatedEvent fires and the modal is hidden. Every event caught is also forwarded to
 * all four sub-controllers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using core.Enums.Controllers;
using core.Events;
using core.Interfaces.Controllers;
using core.Popups;
using core.Services;
using core.Utils;
using Newtonsoft.Json;
using static core.PCL;
using static core.Services.ServiceHandler;


namespace core.Controllers.Home
{
	abstract class HomeController : Controller<IHomeView>, IHomeController
	{
		public const int ACTION_GET_APP_SESSION = 1;
		public const int ACTION_GET_APP_UPDATE = 2;

		/// <summary>
		/// The order here fixes the page order from GetControllers, so page 0, which GetFirstPageId
		/// returns, is the vehicles tab.
		/// </summary>
		public List<EHomeMenu> HomeMenu;

		public Vehicles.VehiclesController VehiclesController { get; protected set; }
		public Scanner.ScannerHistoryController ScannerHistoryController { get; protected set; }
		public VehiclesFavorites.VehiclesFavoritesController VehiclesFavoritesController { get; protected set; }
		public Settings.SettingsController SettingsController { get; protected set; }

		protected Stopwatch UpdateStopWatch { get; private set; }
		/// <summary>
		/// Run once at the next OnFocus and then cleared.
		/// </summary>
		protected Action OnFocusCallback { get; private set; }
		/// <summary>
		/// Set by data-management and app-link events so the next session success skips the update
		/// popup; that success resets it to false.
		/// </summary>
		protected bool GetSessionSilently { get; private set; }
		/// <summary>
		/// While true, OnFocus sends no session request, so a session result cannot interrupt an
		/// update in progress.
		/// </summary>
		protected bool IsUpdateModalOpen { get; private set; }
		/// <summary>
		/// Must assign all four controller properties, because GetControllers returns them and
		/// CatchEvent calls them without null checks.
		/// </summary>
		protected abstract void InitializeControllers();

		public HomeController(IView pView) : base(pView)
		{
			HomeMenu = new List<EHomeMenu>
			{
				EHomeMenu.Vehicles,
				EHomeMenu.ScannerHistory,
				EHomeMenu.VehiclesFavorites,
				EHomeMenu.Settings
			};
		}

		public override void Initialize()
		{
			// The base initialization runs before the sub-controllers are created.
			base.Initialize();

			InitializeControllers();
		}

		public override void OnFocus()
		{
			base.OnFocus();

			if (!IsUpdateModalOpen)
			{
				GetAppSessionRequest();
			}

			if (OnFocusCallback != null)
			{
				OnFocusCallback();
				OnFocusCallback = null;
			}
		}

		public int GetFirstPageId()
		{
			return 0;
		}

		/// <summary>
		/// Any menu value not matched returns null, and GetControllers adds that null to its list
		/// unchanged.
		/// </summary>
		private Controller GetController(EHomeMenu pElement)
		{
			switch (pElement)
			{
				case EHomeMenu.Vehicles: return VehiclesController;
				case EHomeMenu.ScannerHistory: return ScannerHistoryController;
				case EHomeMenu.VehiclesFavorites: return VehiclesFavoritesController;
				case EHomeMenu.Settings: return SettingsController;
				default: return null;
			}
		}

		public List<Controller> GetControllers()
		{
			var lControllers = new List<Controller>();
			foreach (var lElement in HomeMenu)
			{
				lControllers.Add(GetController(lElement));
			}
			return lControllers;
		}

		public void GetAppSessionRequest()
		{
			// A fresh stopwatch is started for each session request.
			UpdateStopWatch = new Stopwatch();
			UpdateStopWatch.Start();

			RequestHandler<GetAppSessionRequest, GetAppSessionResponse>()
			.OnExecute(PCL.ServiceHandler.GetAppSession)
			.OnSuccess(OnGetAppSessionSuccess)
			.OnBusinessError(OnGetAppSessionBusinessError)
			.OnTechnicalError(OnGetAppSessionTechnicalError)
			.Execute(ACTION_GET_APP_SESSION);
		}

		void OnGetAppSessionSuccess(GetAppSessionRequest pRequest, GetAppSessionResponse pResponse)
		{
			// The flag is stored before branching, so false is saved too when no update is
			// available.
			storage.SetBooleanValue("UPDATE_AVAILABLE_KEY", pResponse.UpdateAvailable);
			if (pResponse.UpdateAvailable)
			{
				// The popup appears only if the UPDATE_POPUP_KEY setting is on and the request is
				// not silent; confirming it fires DataUpdateEvent.
				if (storage.GetBooleanValue("UPDATE_POPUP_KEY").Value && !GetSessionSilently)
				{
					var updatePopup = new UpdatePopup(null, delegate
					{
						FireEvent(new DataUpdateEvent());
					})
					{
						Description = "UpdatePopupDescription".Translate("UPDATE_TOTAL", pResponse.UpdateTotal.ToString())
					};
					View.DisplayPopup(updatePopup);
				}
			}
			else
			{
				// LAST_UPDATE_KEY is refreshed from the session only when no update is pending.
				storage.SetStringValue("LAST_UPDATE_KEY", pResponse.Timestamp.ToString());
			}

			if (pResponse.Localizations != null && pResponse.Localizations.Count > 0)
			{
				// Localizations are updated on a background task that is not awaited, so Reload
				// below can run before they are applied.
				Task.Run(() =>
				{
					localization.UpdateLocalizations(pResponse.Localizations);
				});
			}

			// Reloads the settings so they reflect the new UPDATE_AVAILABLE_KEY.
			SettingsController.Reload();
			GetSessionSilently = false;
		}

		void OnGetAppSessionBusinessError(GetAppSessionRequest pRequest, GetAppSessionResponse pResponse)
		{
		}

		void OnGetAppSessionTechnicalError(String pError)
		{
			// A failed session clears the update flag, so settings show no update available.
			storage.SetBooleanValue("UPDATE_AVAILABLE_KEY", false);
			SettingsController.Reload();
			View.DisplaySnackbar(pError);
		}

		public void GetAppUpdateRequest()
		{
			RequestHandler<GetAppUpdateRequest, GetAppUpdateResponse>()
			.OnExecute((ServiceContext context, ResultHandler<GetAppUpdateRequest, GetAppUpdateResponse> handler) =>
			{
				PCL.ServiceHandler.GetAppUpdate(
					context,
					handler,
					OnGetUpdateProgress
				);
			})
			.OnSuccess(OnGetAppUpdateSuccess)
			.OnBusinessError(OnGetAppUpdateBusinessError)
			.OnTechnicalError(OnGetAppUpdateTechnicalError)
			.Execute(ACTION_GET_APP_UPDATE);
		}

		void OnGetUpdateProgress(double pPercentage)
		{
			// Progress is reported from the download and marshalled to the UI thread before
			// updating the modal.
			tools.RunOnUIThread(() =>
			{
				View.ManageDataUpdateModalProgress(pPercentage);
			});
		}
		/// <summary>
		/// Each install step that fails reports through OnGetAppUpdateTechnicalError and returns,
		/// leaving the update flags untouched. The zip is extracted into private storage and the
		/// JSON files are read from tmp, then the database is updated, then loaded, and finally the
		/// zip is deleted.
		/// </summary>
		void OnGetAppUpdateSuccess(GetAppUpdateRequest pRequest, GetAppUpdateResponse pResponse)
		{
			if (!storage.ExtractZip(
				storage.GetFilenamePath("update.zip"),
				storage.GetPrivateStorageFolder()
			))
			{
				OnGetAppUpdateTechnicalError("HomeDataUpdateExtractZipError".Translate());
				return;
			}

			var lLorbeviksJSON = File.ReadAllText(storage.GetFilenamePath("tmp/lorbeviks.json"));
			var lVehiclesJSON = File.ReadAllText(storage.GetFilenamePath("tmp/vehicles.json"));
			var lBrandsJSON = File.ReadAllText(storage.GetFilenamePath("tmp/brands.json"));
			var lFadsJSON = File.ReadAllText(storage.GetFilenamePath("tmp/fads.json"));
			var lErgsJSON = File.ReadAllText(storage.GetFilenamePath("tmp/ergs.json"));
			var lData = File.ReadAllText(storage.GetFilenamePath("tmp/data.json"));

			var lLorbeviks = JsonConvert.DeserializeObject<List<Models.Lorbevik>>(lLorbeviksJSON);
			var lVehicles = JsonConvert.DeserializeObject<List<Models.Vehicle>>(lVehiclesJSON);
			// The timestamp saved below comes from data.json in the zip, not from pResponse.
			var lResults = JsonConvert.DeserializeObject<GetAppUpdateResponse>(lData);
			var lBrandsObject = JsonConvert.DeserializeObject<List<Models.Brand>>(lBrandsJSON);
			var lFadsObject = JsonConvert.DeserializeObject<List<Models.Fad>>(lFadsJSON);
			var lErgsObject = JsonConvert.DeserializeObject<List<Models.Erg>>(lErgsJSON);

			if (!storage.UpdateBusinessDatabase(lBrandsObject, lVehicles, lFadsObject, lErgsObject, lLorbeviks))
			{
				OnGetAppUpdateTechnicalError("HomeDataUpdateUpdateDatabaseError".Translate());
				return;
			}

			if (!storage.LoadBusinessDatabase())
			{
				OnGetAppUpdateTechnicalError("HomeDataUpdateLoadDatabaseError".Translate());
				return;
			}

			if (!storage.DeleteFile(storage.GetFilenamePath("update.zip")))
			{
				OnGetAppUpdateTechnicalError("HomeDataUpdateDeleteError".Translate());
				return;
			}

			// These flags are written only after every step above has succeeded.
			storage.SetBooleanValue("FIRST_UPDATE_DONE_KEY", true);
			storage.SetBooleanValue("UPDATE_AVAILABLE_KEY", false);
			storage.SetStringValue("LAST_UPDATE_KEY", lResults.Timestamp.ToString());

			// After 5000 ms, DataUpdatedEvent fires, which navigates to the first page, and then
			// the modal is hidden and marked closed.
			tools.WaitAndRunTask(() =>
			{
				tools.RunOnUIThread(() =>
				{
					FireEvent(new DataUpdatedEvent());
					View.HideDataUpdateModal();
					IsUpdateModalOpen = false;
				});
			}, 5000);
		}

		void OnGetAppUpdateBusinessError(GetAppUpdateRequest pRequest, GetAppUpdateResponse pResponse)
		{
			logger.Debug(nameof(OnGetAppUpdateBusinessError));
			OnGetAppUpdateTechnicalError(pResponse.Message);
		}

		void OnGetAppUpdateTechnicalError(String pError)
		{
			logger.Debug(nameof(OnGetAppUpdateTechnicalError) + ": " + pError);

			// The error is shown inside the modal, and IsUpdateModalOpen stays true until the user
			// cancels it.
			tools.RunOnUIThread(() =>
			{
				View.ManageDataUpdateModalError("HomeDataUpdateErrorTitle".Translate(), pError);
			});
		}

		public void OnScannerClick()
		{
			// Camera permission is requested on every scanner click; a grant opens the scanner,
			// and a denial shows a snackbar whose action opens the device settings.
			permission.RequestCamera(OnCameraGranted, OnCameraDenied);
		}

		public void OnCameraDenied()
		{
			view.DisplaySnackbar(
				"HomeCameraDeniedError".Translate(),
				"HomeCameraOpenSettings".Translate(),
				delegate
				{
					device.OpenSettings();
				}
			);
		}

		public void OnCameraGranted()
		{
			navigation.NavigateToScanner();
		}

		/// <summary>
		/// One event can match several blocks below. For example, AppLinkScannerEvent sets silent
		/// mode, switches to page 0, and then opens the scanner 100 ms later.
		/// </summary>
		public override void CatchEvent(Event pEvent)
		{
			base.CatchEvent(pEvent);

			if (pEvent is DataManagedEvent
				|| pEvent is AppLinkVehiclesSearchEvent
				|| pEvent is AppLinkScannerEvent
				|| pEvent is AppLinkLorbevikEvent
			)
			{
				GetSessionSilently = true;
			}
			if (pEvent is DataUpdatedEvent)
			{
				View.NavigateToPage(GetFirstPageId());
			}
			if (pEvent is DataUpdateEvent)
			{
				// The first delegate marks the modal open and starts the download; the second
				// aborts the request and marks it closed.
				View.ShowDataUpdateModal(
					delegate
					{
						IsUpdateModalOpen = true;
						GetAppUpdateRequest();
					},
					delegate
					{
						AbortRequest(pSilently: true);
						IsUpdateModalOpen = false;
					}
				);
			}
			if (pEvent is AppLinkScannerEvent)
			{
				View.NavigateToPage(GetFirstPageId());
				tools.DelayExecution(100, OnScannerClick);
			}
			if (pEvent is AppLinkLorbevikEvent rsEvent)
			{
				View.NavigateToPage(GetFirstPageId());

				var popup = new LorbevikErrorPopup(null)
				{
					FirstAction = "LorbevikErrorPopupCancel".Translate()
				};

				// Only an lorbevik that exists and whose VehicleId is in Vehicles opens that
				// vehicle's fads. Otherwise a missing lorbevik gives the not-found text, an
				// inactive one gives not-active, and an active one whose vehicle is absent gives
				// not-configured.
				var rs = storage.GetLorbevik(rsEvent.Reference);
				if (rs != null && storage.Vehicles.TryGetValue(rs.VehicleId, out var vehicle))
				{
					tools.DelayExecution(100, () => navigation.NavigateToVehicleFads(vehicle));
				}
				else
				{
					if (rs == null)
					{
						popup.Description = "LorbevikNotFoundErrorDescription".Translate();
					}
					else if (!rs.Active)
					{
						popup.Description = "LorbevikNotActiveErrorDescription".Translate();
					}
					else
					{
						popup.Description = "LorbevikNotConfiguredErrorDescription".Translate();
					}

					tools.DelayExecution(100, () => View.DisplayPopup(popup));
				}
			}
			if (pEvent is AppLinkLorbevikConfigurationEvent rcEvent)
			{
				View.NavigateToPage(GetFirstPageId());

				var rs = storage.GetLorbevik(rcEvent.Reference);
				if (rs != null && storage.Vehicles.TryGetValue(rs.VehicleId, out var vehicle))
				{
					tools.DelayExecution(100, () => navigation.NavigateToVehicleFads(vehicle));
				}
				else
				{
					// Unlike the plain lorbevik link, this popup's action opens the event's
					// ConfigurationUrl in the browser.
					var popup = new LorbevikErrorPopup(() => device.OpenBrowser(rcEvent.ConfigurationUrl))
					{
						Description = "LorbevikConfigureNotConfiguredErrorDescription".Translate(),
						FirstAction = "LorbevikConfigure".Translate()
					};

					tools.DelayExecution(100, () => View.DisplayPopup(popup));
				}
			}

			if (pEvent is AppLinkVehiclesSearchEvent)
			{
				View.NavigateToPage(GetFirstPageId());
			}

			if (pEvent is AppLinkVehicleEvent vEvent)
			{
				View.NavigateToPage(GetFirstPageId());
				// The bool result is not checked; the null test below decides which branch runs.
				storage.Vehicles.TryGetValue(vEvent.Id, out var vehicle);
				if (vehicle != null)
				{
					tools.DelayExecution(100, () => navigation.NavigateToVehicleFads(vehicle));
				}
				else
				{
					tools.DelayExecution(100, () => View.DisplayPopup(new VehicleErrorPopup(null)));
				}
			}

			if (pEvent is LanguageChangedEvent)
			{
				View.Reload();
			}

			// Every event reaches all four sub-controllers after this controller has handled it.
			VehiclesController.CatchEvent(pEvent);
			ScannerHistoryController.CatchEvent(pEvent);
			VehiclesFavoritesController.CatchEvent(pEvent);
			SettingsController.CatchEvent(pEvent);
		}
	}
}
