/*
 * Base for view models that raise PropertyChanged by name and route Dispose through an overridable
 * OnDispose hook.
 */
using System;
using System.ComponentModel;

namespace GARNOMEX
{
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        public virtual string DisplayName { get; set; }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the event to a local keeps the null check and the call on the same delegate,
            // even if a handler unsubscribes in between.
            PropertyChangedEventHandler handle = PropertyChanged;

            if (handle == null) return;
            handle(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region IDispose
        public void Dispose()
        {
            OnDispose();
        }
        protected virtual void OnDispose()
        {
        }
        #endregion
    }
}
