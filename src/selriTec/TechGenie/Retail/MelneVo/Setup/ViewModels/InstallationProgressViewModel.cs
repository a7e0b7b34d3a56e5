/*
 * Drives a four-step installation progress indicator and its step captions for a WPF setup window.
 * Two caption properties work out their text from GlobalVariables.SetupToLoad each time they are
 * read. Eight Style properties hold the look of four ellipses and four connecting lines. Setting
 * CurrentStep first calls ResetStyle to make every ellipse and line transparent, then gives the
 * first n of each the yellow style, and every setter raises a change notification so bound views
 * repaint. A static instance, registered by the first constructor call, lets other code reach the
 * same view model through Current.
 */
using System;
using System.Windows;
using selriTec.TechGenie.Retail.Setup.Utility.BaseClasses;
using selriTec.TechGenie.Retail.Setup.Utility;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.ViewModels
{
    /// <summary>
    /// Application.Current must exist before an instance is built, because the field initializers
    /// read its resource dictionary.
    /// </summary>
    public class InstallationProgressViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// All ellipses and lines start with the transparent styles that ResetStyle also uses, so a
        /// new instance looks the same as step 0.
        /// </summary>
        Style _ellipsstyle1 = Application.Current.Resources["TransparentEllipse"] as Style;
        Style _ellipsstyle2 = Application.Current.Resources["TransparentEllipse"] as Style;
        Style _ellipsstyle3 = Application.Current.Resources["TransparentEllipse"] as Style;
        Style _ellipsstyle4 = Application.Current.Resources["TransparentEllipse"] as Style;
        Style _path1 = Application.Current.Resources["TransparentLine"] as Style;
        Style _path2 = Application.Current.Resources["TransparentLine"] as Style;
        Style _path3 = Application.Current.Resources["TransparentLine"] as Style;
        Style _path4 = Application.Current.Resources["TransparentLine"] as Style;

        int _currentStep = 0;
        string _progressStepText1 = string.Empty;
        string _progressStepText2 = string.Empty;
        string _progressStepText3 = string.Empty;
        string _progressStepText4 = string.Empty;
        #endregion
        #region Properties
        /// <summary>
        /// Caption for the first step. The getter picks the text from the current setup mode on
        /// every read, so a raised change event makes bound views show the text for a mode switched
        /// since the last read.
        /// </summary>
        public string ProgressStepText1
        {
            get
            {
                string retValue = string.Empty;

                // Modes with no case here, such as PC_Keeper, give an empty caption.
                switch (GlobalVariables.SetupToLoad)
                {
                    // Several modes share one caption; FreeMelneVo and PCOptimizer both read
                    // "Choose Optimization".
                    case CurrentSetupName.FreeMelneVo:
                        retValue = "Choose Optimization";
                        break;
                    case CurrentSetupName.PCOptimizer:
                        retValue = "Choose Optimization";
                        break;
                    case CurrentSetupName.FreeAntiVirus:
                        retValue = "Choose Security";
                        break;
                    case CurrentSetupName.Absolute:
                        retValue = "Choose Empowerment";
                        break;
                    case CurrentSetupName.TotalSecurity:
                        retValue = "Choose Freedom";
                        break;
                    case CurrentSetupName.InternetSecurity:
                        retValue = "Choose Freedom";
                        break;
                    case CurrentSetupName.TechgenieSilver:
                        retValue = "Choose Empowerment";
                        break;
                }
                return retValue;
            }
            // Raising the event makes bound views call the getter again, which works the caption
            // out from SetupToLoad.
            set
            {
                _progressStepText1 = value;
                RaisePropertyChangedEvent("ProgressStepText1");
            }
        }
        /// <summary>
        /// Caption for the third step, naming the product being installed; like ProgressStepText1
        /// it is worked out from SetupToLoad at each read and is empty for modes without a case.
        /// </summary>
        public string ProgressStepText3
        {
            get
            {
                string retValue = string.Empty;

                switch (GlobalVariables.SetupToLoad)
                {
                    case CurrentSetupName.FreeMelneVo:
                        retValue = "Install Free PC Optimizer";
                        break;
                    case CurrentSetupName.PCOptimizer:
                        retValue = "Install PC Optimizer Pro";
                        break;
                    case CurrentSetupName.FreeAntiVirus:
                        retValue = "Install Free Antivirus";
                        break;
                    case CurrentSetupName.Absolute:
                        retValue = "Install Absolute";
                        break;
                    case CurrentSetupName.TotalSecurity:
                        retValue = "Install Total Security";
                        break;
                    case CurrentSetupName.InternetSecurity:
                        retValue = "Install Internet Security";
                        break;
                    case CurrentSetupName.TechgenieSilver:
                        retValue = "Install TechGenie Silver";
                        break;
                }
                return retValue;
            }
            set
            {
                _progressStepText3 = value;
                RaisePropertyChangedEvent("ProgressStepText3");
            }
        }
        /// <summary>
        /// Style of the first progress ellipse; CurrentStep and ResetStyle assign it through this
        /// setter so each change reaches the view, and the other ellipse and Path properties follow
        /// the same pattern.
        /// </summary>
        public Style Ellipsstyle1
        {
            get { return _ellipsstyle1; }
            set
            {
                _ellipsstyle1 = value;
                RaisePropertyChangedEvent("Ellipsstyle1");
            }
        }
        public Style Ellipsstyle2
        {
            get { return _ellipsstyle2; }
            set
            {
                _ellipsstyle2 = value;
                RaisePropertyChangedEvent("Ellipsstyle2");
            }
        }
        public Style Ellipsstyle3
        {
            get { return _ellipsstyle3; }
            set
            {
                _ellipsstyle3 = value;
                RaisePropertyChangedEvent("Ellipsstyle3");
            }
        }
        public Style Ellipsstyle4
        {
            get { return _ellipsstyle4; }
            set
            {
                _ellipsstyle4 = value;
                RaisePropertyChangedEvent("Ellipsstyle4");
            }
        }
        /// <summary>
        /// Path1 to Path4 style the connecting lines; line n turns yellow together with ellipse n.
        /// </summary>
        public Style Path1
        {
            get { return _path1; }
            set
            {
                _path1 = value;
                RaisePropertyChangedEvent("Path1");
            }
        }
        public Style Path2
        {
            get { return _path2; }
            set
            {
                _path2 = value;
                RaisePropertyChangedEvent("Path2");
            }
        }
        public Style Path3
        {
            get { return _path3; }
            set
            {
                _path3 = value;
                RaisePropertyChangedEvent("Path3");
            }
        }
        public Style Path4
        {
            get { return _path4; }
            set
            {
                _path4 = value;
                RaisePropertyChangedEvent("Path4");
            }
        }
        /// <summary>
        /// Number of steps reached, drawn as that many yellow ellipses and lines counted from the
        /// first.
        /// </summary>
        public int CurrentStep
        {
            get { return _currentStep; }
            // The setter does not compare with the old value, so setting the same step again still
            // resets and repaints all eight elements.
            set
            {
                _currentStep = value;
                ResetStyle();
                switch (_currentStep)
                {
                    // Each element that ends up yellow raises two change notifications per set:
                    // one for the transparent style from ResetStyle and one for the yellow style
                    // here.
                    case 1:
                        this.Ellipsstyle1 = Application.Current.Resources["YellowEllipse"] as Style;
                        this.Path1 = Application.Current.Resources["YellowLine"] as Style;
                        break;
                    case 2:
                        this.Ellipsstyle1 = Application.Current.Resources["YellowEllipse"] as Style;
                        this.Path1 = Application.Current.Resources["YellowLine"] as Style;
                        this.Ellipsstyle2 = Application.Current.Resources["YellowEllipse"] as Style;
                        this.Path2 = Application.Current.Resources["YellowLine"] as Style;
                        break;
                    case 3:
                        this.Ellipsstyle1 = Application.Current.Resources["YellowEllipse"] as Style;
                        this.Path1 = Application.Current.Resources["YellowLine"] as Style;
                        this.Ellipsstyle2 = Application.Current.Resources["YellowEllipse"] as Style;
                        this.Path2 = Application.Current.Resources["YellowLine"] as Style;
                        this.Ellipsstyle3 = Application.Current.Resources["YellowEllipse"] as Style;
                        this.Path3 = Application.Current.Resources["YellowLine"] as Style;
                        break;
                    case 4:
                        this.Ellipsstyle1 = Application.Current.Resources["YellowEllipse"] as Style;
                        this.Path1 = Application.Current.Resources["YellowLine"] as Style;
                        this.Ellipsstyle2 = Application.Current.Resources["YellowEllipse"] as Style;
                        this.Path2 = Application.Current.Resources["YellowLine"] as Style;
                        this.Ellipsstyle3 = Application.Current.Resources["YellowEllipse"] as Style;
                        this.Path3 = Application.Current.Resources["YellowLine"] as Style;
                        this.Ellipsstyle4 = Application.Current.Resources["YellowEllipse"] as Style;
                        this.Path4 = Application.Current.Resources["YellowLine"] as Style;
                        break;
                }

            }
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Returns every ellipse and line to the transparent styles used by the field initializers;
        /// going through the properties raises eight change events.
        /// </summary>
        void ResetStyle()
        {
            this.Ellipsstyle1 = Application.Current.Resources["TransparentEllipse"] as Style;
            this.Ellipsstyle2 = Application.Current.Resources["TransparentEllipse"] as Style;
            this.Ellipsstyle3 = Application.Current.Resources["TransparentEllipse"] as Style;
            this.Ellipsstyle4 = Application.Current.Resources["TransparentEllipse"] as Style;
            this.Path1 = Application.Current.Resources["TransparentLine"] as Style;
            this.Path2 = Application.Current.Resources["TransparentLine"] as Style;
            this.Path3 = Application.Current.Resources["TransparentLine"] as Style;
            this.Path4 = Application.Current.Resources["TransparentLine"] as Style;
        }
        #endregion

        #region Singlton
        /// <summary>
        /// The first instance ever constructed; later constructors leave it unchanged.
        /// </summary>
        private static InstallationProgressViewModel _current = null;
        public InstallationProgressViewModel()
        {
            // Only the first instance is registered, so a view model built later, for example by a
            // second view, is a separate object that Current does not return.
            if (_current == null)
                _current = this;
        }

        /// <summary>
        /// Returns the registered instance. If none exists yet it builds one, and that constructor
        /// registers it, so later reads return the same object.
        /// </summary>
        public static InstallationProgressViewModel Current
        {
            get
            {
                if (!object.Equals(_current, null))
                {
                    return _current;
                }
                else
                {
                    return new InstallationProgressViewModel();
                }
            }
        }
        #endregion
    }
}
