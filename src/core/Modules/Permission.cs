/*
 * Declares camera, flashlight and location permission requests for platform subclasses to
 * implement, each taking one callback for granted and one for denied.
 */
using System;

namespace core.Modules
{
    abstract class Permission : Module
    {
        public Permission(PCL pCore) : base(pCore)
        {
        }

        public abstract void RequestCamera(Action pCameraGrantedCallback, Action pCameraDeniedCallback);

        public abstract void RequestFlashLight(Action pFlashlightGrantedCallback, Action pFlashlightDeniedCallback);

        public abstract void RequestLocation(Action pLocationGrantedCallback, Action pLocationDeniedCallback);
    }
}
