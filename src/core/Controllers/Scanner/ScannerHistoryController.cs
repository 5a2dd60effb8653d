using core.Enums.Controllers;
using core.Events;
using core.Interfaces.Controllers;
using core.Models;
using core.Utils;

namespace core.Controllers.Scanner {
    internal abstract class ScannerHistoryController : Controller<IScannerHistoryView>, IScannerHistoryController {
        public ScanCollection ScansCollection { get; private set; }

        public ScannerHistoryController(IView pView): base(pView){
        }

        /// <summary>
        /// The list is read once here; later changes come in through CatchEvent.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            ScansCollection = new ScanCollection(PCL.storage.GetScans());
        }

        public void Reload(){
            ScansCollection = new ScanCollection(PCL.storage.GetScans());
            View.Reload();
        }

        public override void CatchEvent(Event pEvent) {
            base.CatchEvent(pEvent);
            // New scans, data updates, data management and a language change all alter stored scans
            // or their vehicles, so the list is rebuilt and the view reloaded.
            if(pEvent is ScanAddedEvent || pEvent is DataUpdatedEvent || pEvent is DataManagedEvent || pEvent is LanguageChangedEvent){
                Reload();
            }
        }
    } 
}
