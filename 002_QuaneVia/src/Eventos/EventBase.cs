/*
 * Gives derived classes a PropertyChanged event and a protected method to raise it; exceptions
 * thrown by subscribers are swallowed.
 */
using System;
using System.ComponentModel;

namespace QuaneVia.Eventos
{
    public abstract class EventBase : INotifyPropertyChanged
    {
        protected void PropertyChangedHandler(String propertyName)
        {
            #region Corpo
            try
            {
                // The local copy keeps the null check and the call on the same delegate.
                PropertyChangedEventHandler handler = PropertyChanged;

                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                };
            }
            catch { };
            #endregion
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
