/*
 * Holds Visibility flags that show or hide the parts of the main acquisition panel, such as the
 * stop-condition groups, the CT settings, the heart options and the starting angle. Every property
 * stores its value and raises a change notification under its own name, and none of them depends
 * on another.
 */
using System.Windows;

namespace LanbeFen.MainParamCtrls.Models
{
    public class AcqMainCtrlModel : LanbeFen.MainParamCtrls.ViewModels.BaseViewModel
    {
        private Visibility heartVisibility;
        private Visibility stopConditionGeneralVisibility;
        private Visibility stopConditionTDVisibility;
        private Visibility stopConditionTGVisibility;
        private Visibility stopConditionWholeVisibility;
        private Visibility cTSetVisibility;

        private Visibility isAcqContinousOrDynamicVisibility;
        private Visibility isStartingAngle;
        private Visibility stopConditionBeatsVisibility;

        /// <summary>
        /// No field is initialised, so each one starts as Visibility.Visible, the enum's zero
        /// value, until a caller sets it.
        /// </summary>
        public AcqMainCtrlModel()
        {
        }

        /// <summary>
        /// No setter compares old and new values, so a notification is raised on every assignment,
        /// even when the value is unchanged. The string passed to OnPropertyChanged must match the
        /// property name exactly, or bound views will not refresh.
        /// </summary>
        public Visibility StopConditionGeneralVisibility
        {
            set
            {
                stopConditionGeneralVisibility = value;
                OnPropertyChanged("StopConditionGeneralVisibility");
            }

            get => stopConditionGeneralVisibility;
        }
        public Visibility StopConditionTDVisibility
        {
            set
            {
                stopConditionTDVisibility = value;
                OnPropertyChanged("StopConditionTDVisibility");
            }

            get => stopConditionTDVisibility;
        }
        public Visibility StopConditionTGVisibility
        {
            set
            {
                stopConditionTGVisibility = value;
                OnPropertyChanged("StopConditionTGVisibility");
            }

            get => stopConditionTGVisibility;
        }

        public Visibility StopConditionBeatsVisibility
        {
            set
            {
                stopConditionBeatsVisibility = value;
                OnPropertyChanged("StopConditionBeatsVisibility");
            }

            get => stopConditionBeatsVisibility;
        }

        public Visibility StopConditionWholeVisibility
        {
            set
            {
                stopConditionWholeVisibility = value;
                OnPropertyChanged("StopConditionWholeVisibility");
            }

            get => stopConditionWholeVisibility;
        }

        public Visibility CTSetVisibility
        {
            set
            {
                cTSetVisibility = value;
                OnPropertyChanged("CTSetVisibility");
            }

            get => cTSetVisibility;
        }

        public Visibility HeartVisibility
        {
            set
            {
                heartVisibility = value;
                OnPropertyChanged("HeartVisibility");
            }

            get => heartVisibility;
        }

        public Visibility IsAcqContinousOrDynamicVisibility
        {
            set
            {
                isAcqContinousOrDynamicVisibility = value;
                OnPropertyChanged("IsAcqContinousOrDynamicVisibility");
            }

            get => isAcqContinousOrDynamicVisibility;
        }

        /// <summary>
        /// Despite its name, this property holds a Visibility value, not a bool, and it follows the
        /// same pattern as the others.
        /// </summary>
        public Visibility IsStartingAngle
        {
            set
            {
                isStartingAngle = value;
                OnPropertyChanged("IsStartingAngle");
            }

            get => isStartingAngle;
        }


    }
}
