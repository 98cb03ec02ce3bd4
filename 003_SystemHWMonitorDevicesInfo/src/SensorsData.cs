/*
 * Holds one sensor's name and value as text, and raises PropertyChanged only when either one
 * actually changes. A bound view therefore refreshes just the affected field.
 */
using System.ComponentModel;

namespace SystemHWMonitor.DevicesInfo
{
    public class SensorsData : INotifyPropertyChanged
    {
        private string _sensorName;
        private string _sensorValue;

        public string SensorName
        {
            get { return _sensorName; }
            set
            {
                // The string comparison is by content, so assigning an equal string, or null over
                // null, raises no event.
                if (_sensorName != value)
                {
                    _sensorName = value;
                    this.OnPropertyChanged("SensorName");
                }
            }
        }

        public string SensorValue
        {
            get { return _sensorValue; }
            set
            {
                if (_sensorValue != value)
                {
                    _sensorValue = value;
                    this.OnPropertyChanged("SensorValue");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
