using System.Linq;
using AndroidX.Core.Content;

namespace lorbevik.Droid.Modules
{
    /// <summary>
    /// Permission module.
    /// </summary>
    internal class Permission : core.Modules.Permission
    {
        /// <summary>
        /// This has no initializer, so it keeps the default of 0; the three request codes stay
        /// distinct only as long as the other two are not 0.
        /// </summary>
        public readonly int RequestCameraId;
        private readonly string[] PermissionCamera = { Android.Manifest.Permission.Camera };
        /// <summary>
        /// Only one pair of callbacks is held per permission, so a second request made before the
        /// first answer arrives replaces the first caller's callbacks.
        /// </summary>
        private System.Action CameraGrantedCallback;
        private System.Action CameraDeniedCallback;


        public readonly int RequestFlashlightId = 1;
        private readonly string[] PermissionFlashlight = { Android.Manifest.Permission.Flashlight };
        private System.Action FlashlightGrantedCallback;
        private System.Action FlashlightDeniedCallback;


        public readonly int RequestLocationId = 2;
        private readonly string[] PermissionsLocation = { Android.Manifest.Permission.AccessCoarseLocation, Android.Manifest.Permission.AccessFineLocation };
        private System.Action LocationGrantedCallback;
        private System.Action LocationDeniedCallback;


        /// <summary>
        /// Simple constructor.
        /// </summary>
        public Permission(PCL pCore) : base(pCore)
        { }


        /// <summary>
        /// Initialization function.
        /// </summary>
        public override void Initialize()
        { }

        /// <summary>
        /// React to android system callback for camera permissions.
        /// </summary>
        /// <param name="grantResults">Result arry for permission grant</param>
        public void OnRequestCameraPermissionsResult(Android.Content.PM.Permission[] grantResults)
        {
            // A cancelled request comes back with an empty result array, which counts as denied.
            if (grantResults.Length > 0 && System.Array.TrueForAll(grantResults, result => result == Android.Content.PM.Permission.Granted))
            {
                CameraGrantedCallback?.Invoke();
            }
            else
            {
                CameraDeniedCallback?.Invoke();
            }
        }

        /// <summary>
        /// React to android system callback for flashlight permissions.
        /// </summary>
        /// <param name="grantResults">Result arry for permission grant</param>
        public void OnRequestFlashlightPermissionsResult(Android.Content.PM.Permission[] grantResults)
        {
            // An empty result array counts as denied, the same as for the camera.
            if (grantResults.Length > 0 && System.Array.TrueForAll(grantResults, result => result == Android.Content.PM.Permission.Granted))
            {
                FlashlightGrantedCallback?.Invoke();
            }
            else
            {
                FlashlightDeniedCallback?.Invoke();
            }
        }

        /// <summary>
        /// React to android system callback for location permissions.
        /// </summary>
        /// <param name="grantResults">Result arry for permission grant</param>
        public void OnRequestLocationPermissionsResult(Android.Content.PM.Permission[] grantResults)
        {
            // Both location permissions must be granted; granting only the coarse one, or a
            // cancelled request with an empty result array, calls the denied callback.
            if (grantResults.Length > 0 && System.Array.TrueForAll(grantResults, result => result == Android.Content.PM.Permission.Granted))
            {
                LocationGrantedCallback?.Invoke();
            }
            else
            {
                LocationDeniedCallback?.Invoke();
            }
        }

        /// <summary>
        /// Request camera permission.
        /// </summary>
        /// <param name="pCameraGrantedCallback">Camera permission granted</param>
        /// <param name="pCameraDeniedCallback">Camera permission denied</param>
        public override void RequestCamera(System.Action pCameraGrantedCallback, System.Action pCameraDeniedCallback)
        {
            // The callbacks are stored before the check, because the system answer arrives later
            // through OnRequestCameraPermissionsResult and must find them.
            CameraGrantedCallback = pCameraGrantedCallback;
            CameraDeniedCallback = pCameraDeniedCallback;

            // When the permission is already held, the granted callback runs at once and the
            // system dialog is skipped.
            if (PermissionCamera.All(permission => ContextCompat.CheckSelfPermission(PCL.CurrentActivity, permission) == Android.Content.PM.Permission.Granted))
            {
                CameraGrantedCallback?.Invoke();
            }
            else
            {
                // The request code sent here is what the activity result handler must match to
                // route the answer to OnRequestCameraPermissionsResult.
                PCL.CurrentActivity.RequestPermissions(PermissionCamera, RequestCameraId);
            }
        }

        /// <summary>
        /// Request flashlight permission.
        /// </summary>
        /// <param name="pFlashlightGrantedCallback">Flashlight permission granted</param>
        /// <param name="pFlashlightDeniedCallback">Flashlight permission denied</param>
        public override void RequestFlashLight(System.Action pFlashlightGrantedCallback, System.Action pFlashlightDeniedCallback)
        {
            FlashlightGrantedCallback = pFlashlightGrantedCallback;
            FlashlightDeniedCallback = pFlashlightDeniedCallback;

            if (PermissionFlashlight.All(permission => ContextCompat.CheckSelfPermission(PCL.CurrentActivity, permission) == Android.Content.PM.Permission.Granted))
            {
                FlashlightGrantedCallback?.Invoke();
            }
            else
            {
                PCL.CurrentActivity.RequestPermissions(PermissionFlashlight, RequestFlashlightId);
            }
        }

        /// <summary>
        /// Request location permission.
        /// </summary>
        /// <param name="pLocationGrantedCallback">Location permission granted</param>
        /// <param name="pLocationDeniedCallback">Location permission denied</param>
        public override void RequestLocation(System.Action pLocationGrantedCallback, System.Action pLocationDeniedCallback)
        {
            LocationGrantedCallback = pLocationGrantedCallback;
            LocationDeniedCallback = pLocationDeniedCallback;

            // The fast path needs both coarse and fine location already held; otherwise both are
            // requested together.
            if (PermissionsLocation.All(permission => ContextCompat.CheckSelfPermission(PCL.CurrentActivity, permission) == Android.Content.PM.Permission.Granted))
            {
                LocationGrantedCallback?.Invoke();
            }
            else
            {
                PCL.CurrentActivity.RequestPermissions(PermissionsLocation, RequestLocationId);
            }
        }
    }
}
