using System;
using core.Events;
using core.Context;
using core.Interfaces.Controllers;
using core.Services;
using core.Interfaces.Context;

namespace core.Controllers
{
    /// <summary>
    /// Typed wrapper: View casts the stored view to T on every read, so it throws if the view
    /// passed in is not a T.
    /// </summary>
    internal abstract class Controller<T> : Controller, IController<T>
        where T : IView
    {
        /// <summary>
        /// The view controlled by controller.
        /// </summary>
        public T View
        {
            get => (T)view;
        }

        public Controller(IView pView) : base(pView)
        {
        }
    }

    /// <summary>
    /// Base controller tracking one remote request at a time through Requesting and RequestCode,
    /// where RequestCode 0 means none is active.
    /// </summary>
    internal abstract class Controller : IController
    {
        /// <summary>
        /// The view controlled by controller.
        /// </summary>
        protected IView view;

        /// <summary>
        /// The parent controller.
        /// </summary>
        public Controller? Parent { get; set; }

        /// <summary>
        /// The context used to retrieve and create the controller.
        /// </summary>
        public InvokationContext Context { get; private set; }

        /// <summary>
        /// The status of controller.
        /// </summary>
        public bool DataLoaded { get; private set; }

        /// <summary>
        /// If controller is destroyed.
        /// </summary>
        public bool Destroyed { get; private set; }

        /// <summary>
        /// If controller is currently requesting remote data.
        /// </summary>
        public bool Requesting { get; private set; }

        /// <summary>
        /// Request code associated with the current remote data request.
        /// </summary>
        public int RequestCode { get; private set; }

        /// <summary>
        /// The service context.
        /// </summary>
        public readonly ServiceContext ServiceContext = ServiceContext.New;

        public Controller(IView pView)
        {
            PCL.logger.Info(this, "Controller initialization ...");
            view = pView;
            // The view is told about its controller before the context is built, so the view must
            // not use the context from inside SetController.
            view.SetController(this);
            // IsDestroyed and Destroyed are separate flags; only Destroyed is set later, by
            // OnViewDestroyed.
            IsDestroyed = false;
            DataLoaded = false;
            Context = new InvokationContext(this);
            PCL.logger.Info(this, "Controller intialized.");
        }

        /// <summary>
        /// Initialize the controller.
        /// </summary>
        public virtual void Initialize()
        {

        }

        /// <summary>
        /// Set controller has loaded its remote data.
        /// </summary>
        public void SetDataLoaded()
        {
            PCL.logger.Info(this, "Data has been loaded.");
            DataLoaded = true;
            view.SetRemoteDataLoaded();
            // Loading data also lifts the general UI block, so a view blocked before loading
            // becomes usable again here.
            view.UnblockUserInterface();
        }

        /// <summary>
        /// If controller has a defined context.
        /// </summary>
        /// <returns>The result.</returns>
        public bool HasContext()
        {
            return Context != null && !Context.IsNone();
        }

        /// <summary>
        /// Block the UI to prevent any usage while waiting for remote data.
        /// </summary>
        /// <param name="pActionID">The unique id related to data to retrieve.</param>
        protected virtual void BlockVCForAction(int pActionID)
        {
            view?.BlockUserInterface(pActionID);
        }

        /// <summary>
        /// Unblock the UI after the remote data processing.
        /// </summary>
        /// <param name="pActionID">The unique id related to retrieved data.</param>
        /// <param name="pSuccess">If the retrieved data are valid.</param>
        protected virtual void UnblockVCForAction(int pActionID, bool pSuccess = true)
        {
            view?.UnblockUserInterface(pActionID, pSuccess);
        }

        /// <summary>
        /// Should give focus to current controller.
        /// </summary>
        public virtual bool ShouldGetFocus
        {
            get => true;
       }

        /// <summary>
        /// Catch an event triggered.
        /// </summary>
        /// <param name="pEvent">The event.</param>
        public virtual void CatchEvent(Event pEvent)
        {
            // Focus events reach every controller, so only the controller named in the event
            // reacts, and it stops without theme handling.
            if (pEvent is ControllerFocusEvent && ((ControllerFocusEvent)pEvent).Controller == this)
            {
                OnFocus();
                return;
            }

            if(pEvent is DeviceThemeChangedEvent)
            {
                // The shared theme is rebuilt before the view is told, so OnThemeChanged reads the
                // new colours.
                PCL.theme = Modules.Theme.Initialize(PCL.Core);
                view?.OnThemeChanged();
            }
        }

        /// <summary>
        /// If controller is destroyed.
        /// </summary>
        public bool IsDestroyed { get; private set; }

        public IView GetView()
        {
            return this.view;
        }

        /// <summary>
        /// This controller has focus.
        /// </summary>
        public virtual void OnFocus()
        {
            PCL.logger.Info(this, "Get focus.");
        }

        /// <summary>
        /// This controller looses focus.
        /// </summary>
        public virtual void OnLostFocus()
        {
            PCL.logger.Info(this, "Lost focus.");
            // Losing focus aborts any running request loudly, which unblocks the view with a
            // failure result.
            ReleaseRequest();
        }

        /// <summary>
        /// Currently destroyed view has been destroyed.
        /// </summary>
        public virtual void OnViewDestroyed()
        {
            PCL.logger.Info(this, "View destroyed.");
            // Repeated destroy notifications are ignored so the request is not released twice.
            if (Destroyed)
            {
                return;
            }

            // The request is released before Destroyed is set, because ReleaseRequest does nothing
            // once the controller is destroyed.
            ReleaseRequest();
            Destroyed = true;
            // The view reference is dropped; later code must null-check view.
            view = null;
        }

        /// <summary>
        /// Redirect with the specific mode.
        /// </summary>
        /// <param name="pMode">The invokation mode.</param>
        /// <returns>If operation has been successed.</returns>
        public bool Redirect(IInvokationMode pMode = IInvokationMode.PUSH_RL)
        {
            // The mode is written into the shared context, so it stays set for later navigation
            // calls that do not pass one.
            Context.SetMode(pMode);
            return PCL.navigation.Redirect(this);
        }

        /// <summary>
        /// Invoke with the specific mode.
        /// </summary>
        /// <param name="pMode">The invokation mode.</param>
        /// <returns>If operation has been successed.</returns>
        public bool Push(IInvokationMode pMode = IInvokationMode.PUSH_RL)
        {
            Context.SetMode(pMode);
            return PCL.navigation.InvokeFromContext(Context);
        }

        /// <summary>
        /// Invoke with the specific source and mode.
        /// </summary>
        /// <param name="pSource">The invokation source.</param>
        /// <param name="pMode">The invokation mode.</param>
        /// <returns>If operation has been successed.</returns>
        public bool Push(IInvokationSource pSource, IInvokationMode pMode = IInvokationMode.PUSH_RL)
        {
            Context.SetSource(pSource);
            return Push(pMode);
        }

        /// <summary>
        /// Start a chain.
        /// </summary>
        /// <param name="pMode">The invokation mode.</param>
        /// <returns>If operation has been successed.</returns>
        public bool StartChain(IInvokationMode pMode = IInvokationMode.CHAIN_RL)
        {
            Context.SetMode(pMode);
            return PCL.navigation.InvokeFromContext(Context);
        }

        /// <summary>
        /// Start a chain.
        /// </summary>
        /// <param name="pSource">The invokation source.</param>
        /// <param name="pMode">The invokation mode.</param>
        /// <returns>If operation has been successed.</returns>
        public bool StartChain(IInvokationSource pSource, IInvokationMode pMode = IInvokationMode.CHAIN_RL)
        {
            Context.SetSource(pSource);
            return StartChain(pMode);
        }

        /// <summary>
        /// Get a new service request handler.
        /// </summary>
        /// <typeparam name="U">The service request.</typeparam>
        /// <typeparam name="V">The service response.</typeparam>
        /// <returns>The handler.</returns>
        protected RequestHandler<U, V> RequestHandler<U, V>()
            where U : Request
            where V : Response
        {
            return new RequestHandler<U, V>(this);
        }

        /// <summary>
        /// Release an aborted request if needed.
        /// </summary>
        protected void ReleaseRequest()
        {
            if (Destroyed)
            {
                return;
            }

            if (Requesting)
            {
                // A lost-focus or destroy release unblocks the view with failure, unlike a silent
                // abort.
                AbortRequest(pSilently: false);
            }
        }

        /// <summary>
        /// Abort the current remote data request.
        /// </summary>
        /// <param name="pSilently">If  the reason is an error.</param>
        protected virtual void AbortRequest(bool pSilently)
        {
            if (!Requesting)
            {
                return;
            }

            PCL.logger.Info(this, "Aborting request");
            // Unblocking happens before the service abort is attempted, so the view is unblocked
            // even if that abort fails.
            if (!pSilently && view != null && !Destroyed)
            {
                UnblockVCForAction(RequestCode, pSuccess: false);
            }

            // If the service refuses to abort, the controller stays in the requesting state with
            // its code kept and the network indicator shown.
            if (!PCL.ServiceHandler.AbortRequest())
            {
                return;
            }

            Requesting = false;
            RequestCode = 0;
            PCL.device.HideNetworkIndicator();
            PCL.ServiceHandler.ReleaseService(ServiceContext);
        }

        /// <summary>
        /// Prepare a service to be requested.
        /// </summary>
        /// <param name="pRequestId">The service resquest.</param>
        public bool PrepareRequest(int pRequestId)
        {
            // Only one request at a time: a second call while one is active, or while the code is
            // still set, returns false without blocking the UI.
            if ((Requesting) || (RequestCode != 0))
            {
                PCL.logger.Info(this, "Should call request (" + pRequestId.ToString() + "), but currently busy");
                return false;
            }

            // The UI is blocked with the request id, and the same id is later passed back when
            // unblocking.
            BlockVCForAction(pRequestId);
            Requesting = true;
            RequestCode = pRequestId;
            PCL.logger.Info(this, "Starting to fetch service (" + RequestCode.ToString() + ")");
            PCL.device.ShowNetworkIndicator();
            return true;
        }

        /// <summary>
        /// Release a data request when it has been processed.
        /// </summary>
        /// <param name="pSuccess">Cumulative errors.</param>
        /// <returns>The response of release, false is returned if errors are in the response.</returns>
        public bool ReleaseRequest(bool pSuccess)
        {
            if (RequestCode == 0)
            {
                return false;
            }

            // Release the request so the service can be requested again.
            PCL.ServiceHandler.ReleaseService(ServiceContext);
            // The code is copied before it is reset so the view can still be unblocked for that
            // specific action.
            int requestCode = RequestCode;
            RequestCode = 0;
            Requesting = false;
            PCL.device.HideNetworkIndicator();

            // Return if destroyed.
            if (Destroyed)
            {
                PCL.logger.Info(this, "Web action completed, but got destroyed");
                return false;
            }

            // Errors thrown while unblocking are logged, not propagated, so the request state is
            // already cleared when they happen.
            try
            {
                UnblockVCForAction(requestCode, pSuccess);
            }
            catch (Exception exception)
            {
                PCL.logger.Error(this, "Got Exception during release of web action: " + exception.Message);
            }

            return true;
        }

        /// <summary>
        /// Release a data request when ir has been handled by the RequestHandler.
        /// </summary>
        /// <returns>
        ///     <list type="bullet">
        ///         <item>The success of current operation.</item>
        ///         <item>The potential cumulative errors.</item>
        ///     </list>
        /// </returns>
        /// <param name="pServiceResponseHandler">The handler.</param>
        public bool ReleaseRequest(ServiceResponseHandler? pServiceResponseHandler)
        {
            // The service is released first; the inner ReleaseRequest releases it again, so
            // releasing must tolerate repeated calls.
            PCL.ServiceHandler.ReleaseService(ServiceContext);

            if (pServiceResponseHandler != null && pServiceResponseHandler.IsAborted())
            {
                OnRequestAborted();
                return false;
            }

            // A null handler counts as an invalid response and still clears the request state.
            if (!ReleaseRequest(pServiceResponseHandler != null && pServiceResponseHandler.IsResponseValid()))
            {
                return false;
            }

            // The request is released even when the response carries errors; the false result only
            // reports that the response had errors.
            if (pServiceResponseHandler != null && pServiceResponseHandler.HasErrors())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// On abort request.
        /// </summary>
        private void OnRequestAborted()
        {
            PCL.logger.Debug(this, "ReleaseRequest invoked on an aborted request");
            // Requesting is cleared here, but the inner release still runs as long as RequestCode
            // is non-zero.
            Requesting = false;
            ReleaseRequest(false);
        }
    }
}
