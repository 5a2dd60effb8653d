/*
 * Runs queued service items one at a time. Enqueuing starts the next item at once, on the caller's
 * thread, when nothing is busy. The queue then stays busy after the item's Execute returns, until
 * ReleaseService is called for its context or Empty resets it.
 */
using System;
using System.Collections.Generic;

namespace core.Services
{
    internal class ServiceItem
    {
        public ServiceContext Context { get; private set; }
        public bool RunInBackground { get; private set; }
        /// <summary>
        /// Set by the queue when this item is released, so a second release for the same context
        /// cannot advance the queue again.
        /// </summary>
        public bool Stopped = false;

        private Action service;

        public ServiceItem(ServiceContext pContext, Action pService, bool pRunInBackground)
        {
            this.Context = pContext;
            this.service = pService;
            this.RunInBackground = pRunInBackground;
        }

        public void Execute()
        {
            if (this.service != null)
            {
                this.service.Invoke();
            }
        }
    }

    internal class ServicesQueue
    {
        private Queue<ServiceItem> queue = new Queue<ServiceItem>();
        private ServiceItem currentService = null;
        private bool isBusy = false;

        public void EnqueueService(ServiceItem service)
        {
            this.queue.Enqueue(service);
            this.DequeueService();
        }

        public void DequeueService()
        {
            // Busy stays set after Execute returns, because an item's action, such as
            // ServiceHandler's async job, may return before its work ends.
            if (this.isBusy)
                return;

            if (this.queue.Count == 0)
            {
                this.currentService = null;

                return;
            }

            isBusy = true;

            this.currentService = this.queue.Dequeue();
            this.currentService.Execute();
        }

        public void ReleaseService(ServiceContext context)
        {
            bool toRelease = false;

            // A context equal to a newly constructed ServiceContext forces release whatever item
            // is current.
            if (context.Equals(new ServiceContext()))
            {
                toRelease = true;
            }

            if (this.currentService != null && this.currentService.Context.Equals(context) && !this.currentService.Stopped)
            {
                toRelease = true;
                this.currentService.Stopped = true;
            }

            if (toRelease)
            {
                this.isBusy = false;

                DequeueService();
            }
        }

        public bool IsExecutingBackgroundService()
        {
            return this.currentService != null
            ? this.currentService.RunInBackground
            : false;
        }

        /// <summary>
        /// Drops pending items and clears the busy flag; work that an item has already started is
        /// not stopped.
        /// </summary>
        public void Empty()
        {
            this.currentService = null;
            this.isBusy = false;

            this.queue.Clear();
        }
    }
}
