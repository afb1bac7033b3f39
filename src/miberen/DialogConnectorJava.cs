using UnityEngine;
using galrerel;

namespace miberen {
	//! C# part of the Java-C# bridge.
	internal class DialogConnectorJava : DialogConnector {
		public DialogConnectorJava( string moduleIdentifier , string moduleType , string moduleClass )
            : base(moduleIdentifier, moduleType, moduleClass) {
        }

		/*
		 * Static members.
		 */
		private static AndroidJavaClass sManagerClass = null;

	    //! Must be called on initialize.
        public override bool Init() {
			// The Java class handle is static and shared by every connector, so configure runs
			// only once per process; callbacks go to the manager's object name as it was at the
			// first Init.
			if( sManagerClass == null ) {
				sManagerClass = new AndroidJavaClass("com.hg.android.cocos2dx.galrerel.DialogManager");
				sManagerClass.CallStatic("configure", DialogManager.Instance.name, CALLBACK_FIRE_ON_DIALOG_BUTTON_PRESSED);
			}
			return sManagerClass.CallStatic<bool>("init", ModuleIdentifier, ModuleClass, convertDictionary(DialogManager.Instance.GetBackendData(ModuleIdentifier)));
        }

		//! must be called or we leak native resources.
		public override void Dispose() {
        	// Requires a prior Init, since sManagerClass stays null until then.
        	sManagerClass.CallStatic("dispose", ModuleIdentifier);
        }

        //! request a dialog to be shown
		public override bool RequestDialog( DialogManager.RequestType requestType ) {
			sManagerClass.CallStatic("requestDialog", (int)requestType, ModuleIdentifier);
			return true;
		}


		///////! ANDROID callbacks
		public override void OnDialogButtonClicked(int buttonNumber) {
		}
		
	}
}
