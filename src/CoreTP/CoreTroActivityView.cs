/*
 * Drives one intro or outro screen. Present wires up the default button and shows the container,
 * and Dismiss unhooks everything. The Trans methods give fixed transitions. A tap on the default
 * button reaches whatever handler the caller set, passing this view and index 0. Subclasses add
 * behavior through the protected Prepare, Do and listener hooks.
 */
using System; 
using UnityEngine;
using UnityEngine.UI;
using Cysharp.Threading.Tasks;

namespace CoreTP
{
	    public class CoreTroActivityView : ICoreTroActivityView, ICoreDefaultTapHandler
    {
        // UI management
        public ICoreTroActivityViewConfig Config { get; protected set; }
        public ICoreTroActivityViewElements Elements { get; protected set; }


        /// <summary>
        /// Order matters: listeners are attached before the container is shown, and DoPresent runs
        /// only once the container is active.
        /// </summary>
        public void Present()
        {
            PreparePresent();
            AddListeners();
            Elements.Container.gameObject.SetActive(true);
            DoPresent();
        }

        protected virtual void PreparePresent()
        {

        }

        protected virtual void DoPresent()
        {

        }

        /// <summary>
        /// The handler is cleared first, so a tap that arrives during teardown reaches no caller.
        /// </summary>
        public void Dismiss()
        {
            DefaultTapHandler = null;
            RemoveListeners();
            DoDismiss();
        }

        protected virtual void DoDismiss()
        {
        }

        /// <summary>
        /// Waits about a third of a second on the Update loop, then reports false; TransOut below
        /// reports false at once.
        /// </summary>
        public virtual async UniTask<bool> TransIn(ICoreTroTransitionProperties transitionProperties)
        {
            await UniTask.Delay(TimeSpan.FromSeconds(0.33f), false, Cysharp.Threading.Tasks.PlayerLoopTiming.Update);
            return false;
        }

        public virtual async UniTask<bool> TransOut(ICoreTroTransitionProperties transitionProperties)
        {
            return false;
        }

        /// <summary>
        /// Clearing first keeps a second Present from stacking a duplicate listener on the same
        /// button.
        /// </summary>
        protected virtual void AddListeners() {
            RemoveListeners();
            DefaultButton()?.onClick.AddListener(()=>{DefaultTap(0);});
        }

        protected virtual void RemoveListeners() {
            // RemoveAllListeners drops every listener added from code, including any that other
            // classes added to this button.
            DefaultButton()?.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// Returns null when the elements supply no default tap element, or when that element's
        /// GameObject has no Button.
        /// </summary>
        Button DefaultButton() {
            var defaultTapElementSource = Elements as ICoreDefaultTapElementSource;
            if(defaultTapElementSource == null) return null;
            if(defaultTapElementSource.DefaultTapElement == null) return null;
            return defaultTapElementSource.DefaultTapElement.gameObject.GetComponent<Button>();
        }

        public virtual ICoreTroActivityView SetConfig(ICoreTroActivityViewConfig activityViewConfig) {
            Config = activityViewConfig;
            return this;
        }

        public ICoreTroActivityView SetElements(ICoreTroActivityViewElements activityViewElements) {
            Elements = activityViewElements;
            return this;
        }

       public Action<object, int> DefaultTapHandler { get; protected set; }

      public virtual void DefaultTap(int index) {
         DefaultTapHandler?.Invoke(this, index);
      }

      public void SetDefaultTapHandler(Action<object, int> tapHandler) {
         DefaultTapHandler = tapHandler;
      }
    }

}
