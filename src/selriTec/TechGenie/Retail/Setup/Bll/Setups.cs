/*
 * Builds the fixed catalogue of installable features for the setup screens.
 * GetSetupListCollectionView creates six Setup groups and 25 SetupModule entries, each pointing at
 * one group and carrying five flags, and wraps them in a ListCollectionView grouped by the group's
 * name. As a side effect it publishes the grouping's name collection through the static
 * SubModules, which stays null until the method has run once. Every call creates fresh objects, so
 * two views never share items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Data;
using selriTec.TechGenie.Retail.Setup.Utility;

namespace selriTec.TechGenie.Retail.Setup.Bll
{
    /// <summary>
    /// Has no constructor logic; the catalogue method and SubModules are static, so callers use the
    /// type without creating an instance.
    /// </summary>
    public class Setups
    {
        #region Properties
        /// <summary>
        /// Instance list that starts empty; the catalogue method builds and uses its own local list
        /// and never touches this one.
        /// </summary>
        private List<Setup> lstSetup = new List<Setup>();

        /// <summary>
        /// Holds the same ObservableCollection instance as the grouping's GroupNames from the most
        /// recent call, which is the six group names in order. A later call replaces the reference,
        /// so anything still holding the earlier collection keeps the old one. Editing this
        /// collection also changes the names the grouping predeclares, because both refer to one
        /// object.
        /// </summary>
        public static ObservableCollection<Object> SubModules;
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a new grouped view on every call. Group order comes from the predeclared
        /// GroupNames, and within a group the items keep the order of the backing list. For
        /// example, the first group, PC Tune Up, lists its five modules from One click PC
        /// Optimization to Security Advisor, in the order written below.
        /// </summary>
        public static ListCollectionView GetSetupListCollectionView()
        {
            // These names serve both as grouping keys and as predeclared group names, so they must
            // match exactly; they always do, because both are read from these same objects.
            Setup setup1 = new Setup { Name = "PC Tune Up" };
            Setup setup2 = new Setup { Name = "Maintenance Tools" };
            Setup setup3 = new Setup { Name = "Anti-Virus" };
            Setup setup4 = new Setup { Name = "FireWall" };
            Setup setup5 = new Setup { Name = "Parental Control" };
            Setup setup6 = new Setup { Name = "Antispam" };

            // The index order matters twice: each module below picks its group by index into this
            // list, and the loop further down adds the group names in this same order.
            List<Setup> setups = new List<Setup> { setup1, setup2, setup3, setup4, setup5, setup6 };

            // The backing list is created inline and is held only by this view, so no caller can
            // change the modules behind it.
            ListCollectionView lstCollection = new ListCollectionView(new List<SetupModule>
                                                 {
                                                     new SetupModule() { 
                                                     // Groups are assigned by sharing Setup objects:
                                                     // setups[0] gets five modules and setups[1] through
                                                     // setups[5] get four each, 25 in all. The flag
                                                     // pattern follows the group. PC Tune Up sets the
                                                     // second, third and fifth flags. Maintenance Tools
                                                     // sets the third and fifth. Anti-Virus sets the
                                                     // first, fourth and fifth. FireWall, Parental
                                                     // Control and Antispam set the fourth and fifth.
                                                     // chkFifth is true for every module, and chkFirst is
                                                     // true only in the Anti-Virus group.
                                                     Setup = setups[0], 
                                                     chkFirst = false, 
                                                     chkSecond = true, 
                                                     chkThird = true, 
                                                     chkForth = false,
                                                     chkFifth = true,
                                                     ModuleName="One click PC Optimization"},
                                                     new SetupModule(){
                                                     Setup = setups[0], 
                                                     chkFirst = false, 
                                                     chkSecond = true, 
                                                     chkThird = true, 
                                                     chkForth = false, 
                                                     chkFifth = true,                                                     
                                                     ModuleName="Internet Optimization"},
                                                     new SetupModule(){
                                                     Setup = setups[0], 
                                                     chkFirst = false, 
                                                     chkSecond = true, 
                                                     chkThird = true, 
                                                     chkForth = false, 
                                                     chkFifth = true,
                                                     ModuleName="Registry cleaner"},
                                                     new SetupModule(){
                                                     Setup = setups[0], 
                                                     chkFirst = false, 
                                                     chkSecond = true, 
                                                     chkThird = true, 
                                                     chkForth = false,
                                                     chkFifth = true, 
                                                     ModuleName="Disk Defragmentation"},
                                                     new SetupModule(){
                                                     Setup = setups[0], 
                                                     chkFirst = false, 
                                                     chkSecond = true, 
                                                     chkThird = true, 
                                                     chkForth = false, 
                                                     chkFifth = true,
                                                     ModuleName="Security Advisor"},
                                                     new SetupModule(){
                                                     Setup = setups[1], 
                                                     chkFirst = false, 
                                                     chkSecond = false, 
                                                     chkThird = true, 
                                                     chkForth = false, 
                                                     chkFifth = true,
                                                     ModuleName="Duplicate File Finder"},
                                                     new SetupModule(){
                                                     Setup = setups[1], 
                                                     chkFirst = false, 
                                                     chkSecond = false, 
                                                     chkThird = true, 
                                                     chkForth = false, 
                                                     chkFifth = true,
                                                     ModuleName="Backup & Restore"},
                                                     new SetupModule(){
                                                     Setup = setups[1], 
                                                     chkFirst = false, 
                                                     chkSecond = false, 
                                                     chkThird = true, 
                                                     chkForth = false, 
                                                     chkFifth = true,
                                                     ModuleName="File Encryption & Decryption"},
                                                     new SetupModule(){
                                                     Setup = setups[1], 
                                                     chkFirst = false, 
                                                     chkSecond = false, 
                                                     chkThird = true, 
                                                     chkForth = false, 
                                                     chkFifth = true,
                                                     ModuleName="Common Problem Troubleshooter"},
                                                     new SetupModule(){
                                                     Setup = setups[2], 
                                                     chkFirst = true, 
                                                     chkSecond = false, 
                                                     chkThird = false, 
                                                     chkForth = true, 
                                                     chkFifth = true,
                                                     ModuleName="System Scan"},
                                                     new SetupModule(){
                                                     Setup = setups[2], 
                                                     chkFirst = true, 
                                                     chkSecond = false, 
                                                     chkThird = false, 
                                                     chkForth = true, 
                                                     chkFifth = true,
                                                     ModuleName="Latest Virus Definitions"},
                                                     new SetupModule(){
                                                     Setup = setups[2], 
                                                     chkFirst = true, 
                                                     chkSecond = false, 
                                                     chkThird = false, 
                                                     chkForth = true,
                                                     chkFifth = true, 
                                                     ModuleName="Real Time Monitoring"},
                                                     new SetupModule(){
                                                     Setup = setups[2], 
                                                     chkFirst = true, 
                                                     chkSecond = false, 
                                                     chkThird = false, 
                                                     chkForth = true,
                                                     chkFifth = true, 
                                                     ModuleName="Scan And Update Scheduler"},
                                                     new SetupModule(){
                                                     Setup = setups[3], 
                                                     chkFirst = false, 
                                                     chkSecond = false, 
                                                     chkThird = false, 
                                                     chkForth = true, 
                                                     chkFifth = true,                                                    
                                                     ModuleName="Internet Traffic Control"},
                                                     new SetupModule(){
                                                     Setup = setups[3], 
                                                     chkFirst = false, 
                                                     chkSecond = false, 
                                                     chkThird = false, 
                                                     chkForth = true, 
                                                     chkFifth = true,
                                                     ModuleName="Internet Activity Summary"},
                                                     new SetupModule(){
                                                     Setup = setups[3], 
                                                     chkFirst = false, 
                                                     chkSecond = false, 
                                                     chkThird = false, 
                                                     chkForth = true, 
                                                     chkFifth = true,
                                                     ModuleName="Application Rule"},
                                                     new SetupModule(){
                                                     Setup = setups[3], 
                                                     chkFirst = false, 
                                                     chkSecond = false, 
                                                     chkThird = false, 
                                                     chkForth = true,
                                                     chkFifth = true, 
                                                     ModuleName="Adapter Rule"},
                                                     new SetupModule(){
                                                     Setup = setups[4], 
                                                     chkFirst = false, 
                                                     chkSecond = false, 
                                                     chkThird = false, 
                                                     chkForth = true, 
                                                     chkFifth = true,
                                                     ModuleName="Web Control"},
                                                     new SetupModule(){
                                                     Setup = setups[4], 
                                                     chkFirst = false, 
                                                     chkSecond = false, 
                                                     chkThird = false, 
                                                     chkForth = true, 
                                                     chkFifth = true,
                                                     ModuleName="Application Control"},
                                                     new SetupModule(){
                                                     Setup = setups[4], 
                                                     chkFirst = false, 
                                                     chkSecond = false, 
                                                     chkThird = false, 
                                                     chkForth = true, 
                                                     chkFifth = true,
                                                     ModuleName="Keyword Control"},
                                                     new SetupModule(){
                                                     Setup = setups[4], 
                                                     chkFirst = false, 
                                                     chkSecond = false, 
                                                     chkThird = false, 
                                                     chkForth = true, 
                                                     chkFifth = true,
                                                     ModuleName="Category Control"},
                                                     new SetupModule(){
                                                     Setup = setups[5],
                                                     chkFirst = false, 
                                                     chkSecond = false, 
                                                     chkThird = false, 
                                                     chkForth = true,
                                                     chkFifth = true,
                                                     ModuleName="Spam Sensitivity levels"},
                                                     new SetupModule(){
                                                     Setup = setups[5], 
                                                     chkFirst = false, 
                                                     chkSecond = false, 
                                                     chkThird = false, 
                                                     chkForth = true, 
                                                     chkFifth = true,
                                                     ModuleName="Five Active Spam Filters"},
                                                     new SetupModule(){
                                                     Setup = setups[5], 
                                                     chkFirst = false, 
                                                     chkSecond = false, 
                                                     chkThird = false, 
                                                     chkForth = true, 
                                                     chkFifth = true,
                                                     ModuleName="Black & White List Management"},
                                                     new SetupModule(){
                                                     Setup = setups[5], 
                                                     chkFirst = false, 
                                                     chkSecond = false, 
                                                     chkThird = false, 
                                                     chkForth = true, 
                                                     chkFifth = true,
                                                     ModuleName="Outlook Antispam Toolbar"}
                                                 });
            // Groups by the property path Setup.Name: WPF reads the Name of each module's Setup
            // and puts modules with equal names into one group.
            PropertyGroupDescription groupDescription = new PropertyGroupDescription();
            groupDescription.PropertyName = "Setup.Name";
            // Predeclaring the names fixes the six groups in this order before any item is placed;
            // a module whose name matched none of them would get an extra group after these.
            foreach (Setup s in setups)
            {
                // The names come from the same objects the modules point at, so every module falls
                // into a predeclared group and none of the six groups is empty.
                groupDescription.GroupNames.Add(s.Name);
            }
            // Grouping takes effect once the description joins the view's GroupDescriptions;
            // adding further descriptions would nest subgroups inside these.
            lstCollection.GroupDescriptions.Add(groupDescription);
            // Shares the GroupNames collection itself, not a copy.
            SubModules = groupDescription.GroupNames;
            return lstCollection;

        }
        #endregion
    }
    /// <summary>
    /// Plain data row for the feature list. It has no change notification, so values set from code
    /// after binding do not refresh the UI, while values written by a two-way binding still reach
    /// these properties.
    /// </summary>
    public class SetupModule
    {
        /// <summary>
        /// Decides the module's group through Setup.Name. Modules meant for the same group share
        /// one Setup instance, though equal names alone would be enough.
        /// </summary>
        public Setup Setup { get; set; }
        public string ModuleName { get; set; }
        /// <summary>
        /// The five flags are plain values with no logic here, and each defaults to false for any
        /// module built without setting it.
        /// </summary>
        public bool chkFirst { get; set; }
        public bool chkSecond { get; set; }
        public bool chkThird { get; set; }
        public bool chkForth { get; set; }
        public bool chkFifth { get; set; }

    }
    /// <summary>
    /// Group key that holds only a name; grouping compares the Name strings, so two Setup objects
    /// with the same name land in one group.
    /// </summary>
    public class Setup
    {
        /// <summary>
        /// The value the grouping compares and the text stored in GroupNames.
        /// </summary>
        public string Name { get; set; }
    }
}
