/*
 * Drives a web page that lists inspection types in a lazily expanded tree named "condInspTree" and
 * shows the selected node's details in "InspectionDetailContainer". Each node id encodes what the
 * node is and which key it belongs to, such as "RootNode", "12_SIT", "Observation_12" or
 * "TOOL-Resource_12". ExpandOneNode turns an id into queued page commands that add children or
 * mark the node as having none. GetNodeInformation parses the same id shapes to pick and load a
 * detail child applet, then resets and re-expands that node. Component collections and detail
 * applet names come from virtual properties that return empty strings here, so a subclass supplies
 * them.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.AssetManagement;
using Welririx.Core.ServerApplication ;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    /// <summary>
    ///  Asset Inspection Type Applet
    /// </summary>
    public class AssetInspectionTypeApplet : Welririx.UI.Web.VisualApplet
    {

        /// <summary>
        /// Component-list id. SetDefaultValues registers the index component under it, and the
        /// "SINDX" branch of GetNodeInformation looks it up again.
        /// </summary>
        protected const string m_CL_INDEX = "AssetInspectionIndex";
        protected string m_MON_INDEX = "Welririx.AssetManagement.AssetInspectionIndex";
        /// <summary>
        /// Component-list ids that ExpandOneNode and GetNodeInformation pass to CompList.GetByID to
        /// reach the shared business components. Those methods set key properties on the components
        /// before a child applet is opened.
        /// </summary>
        protected const string m_CL_SERVINSPTYPEOBS = "ServInspTypeObs" ;
        protected const string m_CL_SERVINSPTYPESEV = "ServInspTypeSev";
        protected const string m_CL_SERVINSPTYPE = "ServiceInspType";
        protected const string m_CL_SERVINSPTYPECOMP = "ServInspTypeComp";
        /// <summary>
        /// State key for an instance of this applet type. SetDefaultValues stores it, every
        /// LoadLocalString call for a tree label passes it as the resource context, and
        /// CleanUpStateSettings clears it.
        /// </summary>
        protected const string m_DummyResourceApplet = "DummyResourceApplet";

        /// <summary>
        /// Path segment inserted between PagePath and the "Inspections/..." page or control names
        /// in InitView, PageUrl and ClearDetailInfo.
        /// </summary>
        protected virtual string m_APPLETPATH { get { return "/../AssetManagementApplet/" ; } }
        /// <summary>
        /// Asset type passed to several detail applets. ExpandOneNode filters inspection types by
        /// it only when it is greater than 1, so the value 0 returned here never triggers that
        /// filter.
        /// </summary>
        protected virtual int m_AssetType { get { return 0; } }

        /// <summary>
        /// Base names of component collections. ExpandOneNode appends "Collection" to each, for
        /// example "X" becomes "XCollection", and creates it with NewComponent. With the empty
        /// defaults the requested name is just "Collection".
        /// </summary>
        protected virtual string m_MON_SERVINSPTYPEOBS { get { return "" ; } }
        protected virtual string m_MON_SERVINSPTYPESEV { get { return "";} }
        protected virtual string m_MON_SERVINSPTYPE { get { return "";} }
        protected virtual string m_MON_SERVINSPTYPENDX { get { return "";} }

        /// <summary>
        /// Names of the child applets that GetNodeInformation loads into
        /// "InspectionDetailContainer". Only m_APP_SERVINSPTYPEINFO is checked for emptiness before
        /// use; the others are passed to AddChildAppletEx as they are.
        /// </summary>
        protected virtual string m_APP_SERVINSPINFO{get{return "";}}
        protected virtual string m_APP_SERVINSPTYPEINFO{get{return "";}}
        protected virtual string m_APP_SERVINSPTYPENDXINFO{get{return "";}}
        protected virtual string m_APP_SERVINSPTYPEDETAIL{get{return "";}}
        protected virtual string m_APP_SERVINSPTYPEOBSINFO{get{return "";}}
        protected virtual string m_APP_SERVINSPTYPEOBSDETAIL { get { return "";}}
        protected virtual string m_APP_SERVINSPTYPESEVINFO { get { return ""; } }
        protected virtual string m_APP_SERVINSPTYPECOMPINFO { get { return ""; } }

        /// <summary>
        /// Restored from state by RetrieveStateSettings and written back by SaveStateSettings under
        /// "PARENT_KEY".
        /// </summary>
        private string   m_ParentKey;

        /// <summary>
        /// Page Initialization.
        /// See <see cref="Applet.InitView"/> in the base class for details on how to override this method.
        /// </summary>
        public override Result InitView()
        {
            // Uses the same relative page as PageUrl, so the view and the applet's reported URL
            // stay in step.
            return SetViewPage(PagePath + m_APPLETPATH + "Inspections/AssetInspectionTypeForm.aspx");
        }


        //
        // Description:
        /// <summary>
        /// 	<para>Performs any initialization for an applet that is required before the applet is first displayed, and before any command events are executed for the applet.</para>
        /// </summary>
        //
        // Remarks:
        /// <remarks>	<para>	Performs any initialization for an applet that is required before the applet is first displayed, and before any command events are executed for the
        /// applet.
        /// </para>
        /// </remarks>
        //
        // Overrides:
        /// <overrides>	<para>	<see cref="RenderableVisualApplet.InitialLoad"/>
        /// </para>
        /// </overrides>
        //
        protected override Result InitialLoad()
        {
            Result result = Result.Success;

            // Expanding the pseudo-id "Root" queues the single top node "RootNode". That node is
            // flagged to start expanded.
            result = ExpandOneNode("Root");

            return result;
        }

        //
        // Description:
        ///   <para>
        ///   Gets the relative path to the webpage associated with this applet.  The path returned is relative to the server's web page directory.
        ///   </para>
        //
        // Parameters:
        //
        // Returns:
        ///   <returns>
        ///     A relative path to the applet's webpage.
        ///     <para>For example: /Security/LoginApplet.aspx</para>
        ///   </returns>
        //
        // Overrides:
        // <overrides>
        ///   <see cref="Applet.PageUrl"/>
        /// </overrides>
        //
        protected override string PageUrl
        {
            // Must match the page used in InitView. Both are built from PagePath plus the virtual
            // m_APPLETPATH.
            get { return PagePath + m_APPLETPATH + "Inspections/AssetInspectionTypeForm.aspx"; }
        }

        /// <summary>
        /// Set the application's default parameters
        /// </summary>
        /// <returns></returns>
        protected override Result SetDefaultValues()
        {
            Result    result;
            // Base defaults are set first, then this applet's additions are layered on top.
            result = base.SetDefaultValues();

            // Registers the inspection index component under m_CL_INDEX so the "SINDX" branch of
            // GetNodeInformation can fetch it by that id.
            CompList.Add("Welririx.AssetManagement.AssetInspectionIndex", m_CL_INDEX);

            // Stores an applet instance that later serves as the resource context for localized
            // tree labels read with GetStateValue(m_DummyResourceApplet).
            SaveStateValue(m_DummyResourceApplet, new Welririx.AssetManagement.AssetInspectionTypeApplet());

            return result;
        }

        //
        // Description:
        ///   <para>   		Retrieves the <see cref="Welririx.UI.Web.Applet.StateSettings"/> for a <see cref="Welririx.UI.Web.VisualApplet"/>.
        /// </para>
        //
        // Overrides:
        /// <overrides>  	<para>		<see cref="VisualApplet.RetrieveStateSettings"/>
        /// </para>
        /// </overrides>
        //
        protected override Result RetrieveStateSettings()
        {
            Result result = base.RetrieveStateSettings();
            // Reads back the value written under "PARENT_KEY" by SaveStateSettings.
            m_ParentKey   = (string)GetStateValue("PARENT_KEY");
            return result;
        }

        //
        // Description:
        ///   <para>
        ///   Saves this applet's <see cref="VisualApplet.StateSettings"/> to the <see cref="UIConnection"/> StateStack.
        ///   </para>
        //
        // Parameters:
        ///  <param name="final">
        ///   <para>
        ///   (not used)
        ///   </para>
        ///  </param>
        //
        // Returns:
        //
        // Overrides:
        // <overrides>
        ///   <see cref="VisualApplet.SaveStateSettings"/>
        /// </overrides>
        //
        protected override void SaveStateSettings (bool final)
        {
            base.SaveStateSettings(final);
            // The key name must match the one read in RetrieveStateSettings and cleared in
            // CleanUpStateSettings.
            SaveStateValue("PARENT_KEY", m_ParentKey);
        }


        /// <summary>
        /// 	<para>
        ///   Performs state cleanup for this applet; call when this applet will no longer be
        ///   used, e.g. applet is a child of a field view that is closing.
        ///   </para>
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            // Removes both state keys this class writes, so nothing it stored stays on the state
            // stack.
            ClearStateValue("PARENT_KEY");
            ClearStateValue(m_DummyResourceApplet);
        }


        /// <summary>
        /// Build one tree node.
        /// </summary>
        /// <param name="treeId">tree Id</param>
        /// <param name="treeName">tree name</param>
        /// <param name="treeType">tree type</param>
        /// <returns>treeNodeWeb</returns>
        public TreeNodeWeb    BuildOneTreeNode(string treeId, string treeName, string treeType)
        {
            // Creates a node and picks its icon from the type code. "SIT" and "OBS" nodes get
            // "page", while group codes and "DTL" get "none". A code not listed leaves IconUrl as
            // the TreeNodeWeb constructor set it. The code affects only the icon; children and
            // selection behaviour come from the id, which the caller builds.
            TreeNodeWeb    tnw = new TreeNodeWeb(treeId, treeName);
            switch (treeType)
            {
                case "SIT":
                    tnw.IconUrl = "page";
                    break;

                case "DEFG":
                case "ODG":
                case "INDX" :
                case "NDXG" :
                case "ROOT":
                case "COMP" :
                case "SFTY" :
                case "RSRC" :
                case "LABR" :
                case "TOOL":
                case "VEH":
                case "ExtraItem":
                case "PEQ" :
                case "FEQ" :
                case "CONT":
                    tnw.IconUrl = "none";
                    break;

                case "OBS":
                    tnw.IconUrl = "page";
                    break;

                case "DTL":
                    tnw.IconUrl = "none";
                    break;
            }
            return tnw;
        }

        //
        // Description:
        /// <summary>
        /// 	<para>Expand tree node.</para>
        /// </summary>
        //
        [AppletMethod]
        public virtual Result ExpandTreeNode ()
        {
            Result result = Result.Success;
            // ActionNodeId is the id of the node the user acted on. It is handed unchanged to
            // ExpandOneNode, which does all the parsing.
            TreeSelectionState tss = GetControlValue("condInspTree") as TreeSelectionState;
            string nodeId = tss.ActionNodeId;
            result = ExpandOneNode(nodeId);
            return result;
        }

        // returns the entries of a dictionary sorted by the value
        /// <summary>
        /// sort string list.
        /// </summary>
        /// <param name="ht">hashtable</param>
        /// <param name="keys">sorted entries</param>
        /// <returns></returns>
        private Result    SortStringList(Hashtable ht, out IEnumerable<DictionaryEntry> keys)
        {
            // Returns the Hashtable entries ordered by value, which is the display name. For
            // example {3:"Pump", 1:"Valve", 2:"Alarm"} yields 2/Alarm, 3/Pump, 1/Valve. On an
            // exception the result is an Error with code -1 and keys stays null, which callers
            // test before enumerating.
            Result result = Result.Success;
            keys = null;
            try
            {
                // Copying into a SortedDictionary first puts the entries in key order. The OrderBy
                // below is a stable sort, so entries with equal names keep ascending key order.
                // Keys that the default comparer cannot compare throw here and are caught.
                var sortedList1 = new SortedDictionary<object, object>();

                IDictionaryEnumerator enumerator = ht.GetEnumerator() ;
                while (enumerator.MoveNext ())
                {
                    sortedList1.Add (enumerator.Key, enumerator.Value);
                }

                // The query is deferred: values are compared only when the caller enumerates keys,
                // after this method has returned.
                keys = sortedList1.OrderBy(item => item.Value).Select(item => new DictionaryEntry(item.Key, item.Value));

            }
            catch (Exception e1)
            {
                result = new Result(-1, ResultSeverity.Error, e1);
            }

            return result ;
        }

        //
        // Description:
        /// <summary>
        /// 	<para>Expand the tree node.</para>
        /// </summary>
        //
        // Parameters:
        /// <param name='nodeId'>
        /// 	<para>	node id.
        /// </para>
        /// </param>
        //
        [AppletMethod]
        public virtual Result ExpandOneNode(string nodeId)
        {
            Result                          result    = Result.Success;
            int                             keyValue  = 0;
            string[]                        strArray;
            string                          strType   = null;
            Hashtable                       ht ;
            object[]                        args;
            IComponentCollection            cmplist;
            Type                            mytype;
            MethodInfo[]                    methodInfo;
            MethodInfo                      method;
            IAssetType                      atype;

            IEnumerable<DictionaryEntry>    keies = null;
            string                          treeId;
            string                          treeName;
            TreeNodeWeb                     tnw;
            string                          nodeName;
            InspectionObservation           ginspectionObservation;
            


            // "Root" is the pseudo-parent of the top node. Every other id is split on '_', giving
            // for example "Observation_12" → ["Observation","12"], "12_SIT" → ["12","SIT"], and
            // "5_SINDX_12" → ["5","SINDX","12"].
            if ( nodeId != "Root" )
            {
                strArray = nodeId.Split(new char[1] { '_' });

                if ( strArray[0].Equals("RootNode"))
                {
                    // args is the argument array for a reflective call. Slot 0 is false, and slot
                    // 1 is the table the callee fills. The table is read back from args[1] after
                    // Invoke, so a replaced instance is picked up as well.
                    ht = new Hashtable();
                    args = new object[2];
                    args [0] = false;
                    args [1] = ht ;

                    cmplist = (IComponentCollection)NewComponent(m_MON_SERVINSPTYPE + "Collection", CurrentUser);
                    // The asset-type filter is set only for types above 1 that IAssetType reports
                    // as not being a system type. Otherwise the collection returns its unfiltered
                    // list.
                    if ( m_AssetType > 1 )
                    {
                        atype = NewComponent <IAssetType>() ;
                        atype.AssetType = m_AssetType;
                        if ( !atype.IsSystemType())
                        {
                            cmplist.SetProperty("AssetType", m_AssetType);
                        }
                    }

                    mytype = cmplist.GetType();
                    methodInfo = mytype.GetMethods();
                    // Finds the GetServiceInspTypes overload whose second parameter type name
                    // contains "Hashtable" and invokes the first match. If no overload matches,
                    // result stays Success and ht stays empty, so the node is marked as having no
                    // children.
                    foreach ( MethodInfo minfo in methodInfo )
                    {
                        if ( minfo.Name == "GetServiceInspTypes" && minfo.GetParameters().Length > 0 && ( minfo.GetParameters()[1].ParameterType.FullName.IndexOf("Hashtable") != -1 ))
                        {
                            result = (Result)minfo.Invoke(cmplist, args);
                            ht = (Hashtable)args[1];
                            break;
                        }
                    }

                    if ( result.IsSuccess )
                    {
                        // A non-empty result is sorted by display name and each entry becomes a
                        // "<key>_SIT" child of "RootNode". An empty result tells the tree that
                        // this node has no children.
                        if ( ht.Count > 0 )
                        {
                            keies = null;
                            result = SortStringList(ht, out keies);
                            if ( keies != null && result.IsSuccess )
                            {
                                foreach (DictionaryEntry entry in keies)
                                {
                                    treeId = entry.Key.ToString() + "_SIT";
                                    treeName = (string) entry.Value;

                                    tnw = BuildOneTreeNode(treeId, treeName, "SIT");
                                    Page.AddCommand(new CmdAddTreeNode("condInspTree", nodeId, tnw));
                                }
                            }
                        }
                        else
                            Page.AddCommand(new CmdNoMoreTreeNodes("condInspTree", nodeId));
                    }
                }
                else if ( strArray[0].Equals("Observation"))
                {
                    // strArray[1] is the inspection type key, for example 12 from
                    // "Observation_12". Int32.Parse throws if it is not numeric.
                    keyValue = Int32.Parse(strArray[1]);

                    ht = new Hashtable();
                    args = new object[2];
                    args[0] = keyValue;
                    args[1] = ht;

                    cmplist = (IComponentCollection)NewComponent(m_MON_SERVINSPTYPEOBS + "Collection", CurrentUser);
                    if ( cmplist != null )
                    {
                        mytype = cmplist.GetType();
                        method = mytype.GetMethod("GetObservationsByInspKey");
                        // If the collection has no GetObservationsByInspKey method, result stays
                        // Success with an empty table, and the node is marked childless.
                        if ( method != null )
                        {
                            result = (Result) method.Invoke(cmplist, args);
                            ht = (Hashtable)args[1];
                        }

                        if ( result.IsSuccess )
                        {
                            if ( ht.Count > 0 )
                            {
                                keies = null;
                                result = SortStringList(ht, out keies);

                                if ( keies != null && result.IsSuccess )
                                {
                                    foreach (DictionaryEntry entry in keies)
                                    {
                                        // Observation children get ids "<obsKey>_OBS". Expanding
                                        // them later goes through the generic branch and adds the
                                        // "Severities_<obsKey>" group.
                                        treeId = entry.Key.ToString() + "_OBS";
                                        treeName = (string)entry.Value;

                                        tnw = BuildOneTreeNode(treeId, treeName, "OBS");
                                        Page.AddCommand(new CmdAddTreeNode("condInspTree", nodeId, tnw));
                                    }
                                }
                            }
                            else
                                Page.AddCommand(new CmdNoMoreTreeNodes("condInspTree", nodeId));
                        }
                    }

                }
                else if ( strArray[0].Equals("Index"))
                {
                    keyValue = Int32.Parse(strArray[1]);

                    ht = new Hashtable();
                    args = new object[2];
                    args[0] = keyValue;
                    args[1] = ht;

                    cmplist = (IComponentCollection)NewComponent(m_MON_SERVINSPTYPENDX + "Collection", CurrentUser);

                    mytype = cmplist.GetType();
                    method = mytype.GetMethod("GetIndexByInspKey");
                    if ( method != null )
                    {
                        result = (Result) method.Invoke(cmplist, args);
                        ht = (Hashtable)args[1];
                    }

                    if ( result.IsSuccess )
                    {
                        // Index entries are added in Hashtable enumeration order, unsorted. This
                        // differs from the SIT and OBS lists, which go through SortStringList.
                        if ( ht.Count > 0 )
                        {
                            System.Collections.IDictionaryEnumerator enumerator = ht.GetEnumerator() ;
                            while (enumerator.MoveNext ())
                            {
                                // The id keeps both keys, "<indexKey>_SINDX_<inspKey>", for
                                // example "5_SINDX_12". GetNodeInformation reads strArray[0] as
                                // the index key.
                                treeId   = enumerator.Key.ToString() + "_SINDX_" + keyValue;
                                treeName = (string)enumerator.Value;

                                tnw = BuildOneTreeNode(treeId, treeName, "INDX");
                                // Marked as having no children, so the tree does not offer to
                                // expand these entries.
                                tnw.MightHaveChildren = false;
                                Page.AddCommand(new CmdAddTreeNode("condInspTree", nodeId, tnw));
                            }
                        }
                        else
                            Page.AddCommand(new CmdNoMoreTreeNodes("condInspTree", nodeId));
                    }

                }
                else if ( strArray[0].Equals("Severities"))
                {
                    // These group nodes have no sub-nodes of their own. Their content is shown
                    // only by GetNodeInformation in the detail container.
                    Page.AddCommand(new CmdNoMoreTreeNodes("condInspTree", nodeId));
                }
                else if ( strArray[0].Equals("SafetyMessage"))
                {
                    Page.AddCommand(new CmdNoMoreTreeNodes("condInspTree", nodeId));
                }
                else if ( strArray[0].Equals("Resource"))
                {
                    // Adds seven fixed leaf categories under the resource group. Each id is
                    // "<CODE>-" plus the group id, for example "TOOL-Resource_12".
                    // GetNodeInformation splits that on '_' and then '-' to recover the code
                    // "TOOL" and the key "12".
                    nodeName = Welririx.Core.ServerApplication.Strings.LoadLocalString("ChildNodeDisplay_Labor", GetStateValue(m_DummyResourceApplet)) ;
                    treeId   = "LABR-" + nodeId;
                    tnw      = BuildOneTreeNode(treeId, nodeName, "LABR");
                    tnw.MightHaveChildren = false;
                    Page.AddCommand(new CmdAddTreeNode("condInspTree", nodeId, tnw));

                    nodeName = Welririx.Core.ServerApplication.Strings.LoadLocalString("ChildNodeDisplay_Tool", GetStateValue(m_DummyResourceApplet)) ;
                    treeId   = "TOOL-" + nodeId;
                    tnw      = BuildOneTreeNode(treeId, nodeName, "TOOL");
                    tnw.MightHaveChildren = false;
                    Page.AddCommand(new CmdAddTreeNode("condInspTree", nodeId, tnw));

                    nodeName = Welririx.Core.ServerApplication.Strings.LoadLocalString("ChildNodeDisplay_Vehicle", GetStateValue(m_DummyResourceApplet)) ;
                    treeId   = "VEH-" + nodeId;
                    tnw      = BuildOneTreeNode(treeId, nodeName, "VEH");
                    tnw.MightHaveChildren = false;
                    Page.AddCommand(new CmdAddTreeNode("condInspTree", nodeId, tnw));

                    nodeName = Welririx.Core.ServerApplication.Strings.LoadLocalString("ChildNodeDisplay_ExtraItem", GetStateValue(m_DummyResourceApplet)) ;
                    treeId   = "EXTRAITEM-" + nodeId;
                    tnw      = BuildOneTreeNode(treeId, nodeName, "ExtraItem");
                    tnw.MightHaveChildren = false;
                    Page.AddCommand(new CmdAddTreeNode("condInspTree", nodeId, tnw));

                    nodeName = Welririx.Core.ServerApplication.Strings.LoadLocalString("ChildNodeDisplay_PlantEquipment", GetStateValue(m_DummyResourceApplet)) ;
                    treeId   = "PEQ-" + nodeId;
                    tnw      = BuildOneTreeNode(treeId, nodeName, "PEQ");
                    tnw.MightHaveChildren = false;
                    Page.AddCommand(new CmdAddTreeNode("condInspTree", nodeId, tnw));

                    nodeName = Welririx.Core.ServerApplication.Strings.LoadLocalString("ChildNodeDisplay_FleetEquipment", GetStateValue(m_DummyResourceApplet)) ;
                    treeId   = "FEQ-" + nodeId;
                    tnw      = BuildOneTreeNode(treeId, nodeName, "FEQ");
                    tnw.MightHaveChildren = false;
                    Page.AddCommand(new CmdAddTreeNode("condInspTree", nodeId, tnw));

                    nodeName = Welririx.Core.ServerApplication.Strings.LoadLocalString("ChildNodeDisplay_Contractor", GetStateValue(m_DummyResourceApplet)) ;
                    treeId   = "CONT-" + nodeId;
                    tnw      = BuildOneTreeNode(treeId, nodeName, "CONT");
                    tnw.MightHaveChildren = false;
                    Page.AddCommand(new CmdAddTreeNode("condInspTree", nodeId, tnw));
                }
                else if ( strArray[0].Equals("Details")) 
                {
                    Page.AddCommand(new CmdNoMoreTreeNodes("condInspTree", nodeId));
                }
                else if ( strArray[0].Equals("CompDef")) 
                {
                    Page.AddCommand(new CmdNoMoreTreeNodes("condInspTree", nodeId));
                }
                else
                {

                    // Generic shape "<key>_<type>", for example "12_SIT". When strArray[0] is
                    // empty, strType stays null and the final else marks the node childless.
                    if ( strArray[0] != null && strArray[0] != "" )
                    {
                        keyValue = Converter.CastToInt(strArray[0]);
                        strType = strArray[1];
                    }

                    // An observation gets one "Severities_<obsKey>" group. It is immediately told
                    // it has no children, so the tree never asks to expand it.
                    if ( strType == "OBS" )
                    {
                        nodeName = Welririx.Core.ServerApplication.Strings.LoadLocalString("ChildNodeDisplay_Severities", GetStateValue(m_DummyResourceApplet)) ;
                        treeId   = "Severities_" + keyValue;

                        tnw = BuildOneTreeNode(treeId, nodeName, "ODG");
                        Page.AddCommand(new CmdAddTreeNode("condInspTree", nodeId, tnw));
                        Page.AddCommand(new CmdNoMoreTreeNodes("condInspTree", treeId));
                    }
                    else if ( strType == "SIT" )
                    {
                        // Loads the inspection type by key to read ObservationSetting and
                        // UsesComponents. The child nodes are added whatever LoadByKey returns;
                        // its result is only folded into the returned value with +=.
                        IComponent SIT = CompList.GetByID(m_CL_SERVINSPTYPE);
                        if ( SIT != null )
                        {
                            SIT.SetProperty("InspectionTypeKey", keyValue);
                            result += SIT.LoadByKey();

                            nodeName = Welririx.Core.ServerApplication.Strings.LoadLocalString("ChildNodeDisplay_DetailPage", GetStateValue(m_DummyResourceApplet)) ;
                            // "Details_<key>" is a leaf, so it is marked childless as soon as it
                            // is added. "Index_<key>" is left expandable and fills in through the
                            // "Index" branch.
                            treeId = "Details_" + keyValue;
                            tnw = BuildOneTreeNode(treeId, nodeName, "DTL");
                            Page.AddCommand(new CmdAddTreeNode("condInspTree", nodeId, tnw));
                            Page.AddCommand(new CmdNoMoreTreeNodes("condInspTree", treeId));

                            nodeName = Welririx.Core.ServerApplication.Strings.LoadLocalString("ChildNodeDisplay_Index", GetStateValue(m_DummyResourceApplet)) ;
                            treeId = "Index_" + keyValue;
                            tnw = BuildOneTreeNode(treeId, nodeName, "NDXG");
                            Page.AddCommand(new CmdAddTreeNode("condInspTree", nodeId, tnw));

                            ginspectionObservation =  (InspectionObservation)SIT.GetProperty("ObservationSetting");
                            // The Observation group and the Components node appear only when
                            // observations are tracked. The Components node also needs
                            // UsesComponents, and it is marked childless at once.
                            if ( ginspectionObservation != InspectionObservation.DoNotTrackObservation )
                            {
                                nodeName = Welririx.Core.ServerApplication.Strings.LoadLocalString("ChildNodeDisplay_Observation", GetStateValue(m_DummyResourceApplet)) ;
                                treeId = "Observation_" + keyValue;
                                tnw = BuildOneTreeNode(treeId, nodeName, "DEFG");
                                Page.AddCommand(new CmdAddTreeNode("condInspTree", nodeId, tnw));

                                if ((bool) SIT.GetProperty("UsesComponents"))
                                {
                                    nodeName = Welririx.Core.ServerApplication.Strings.LoadLocalString("ChildNodeDisplay_Components", GetStateValue(m_DummyResourceApplet)) ;
                                    treeId = "CompDef_" + keyValue;
                                    tnw    = BuildOneTreeNode(treeId, nodeName, "COMP");
                                    Page.AddCommand(new CmdAddTreeNode("condInspTree", nodeId, tnw));
                                    Page.AddCommand(new CmdNoMoreTreeNodes("condInspTree", treeId));
                                }
                            }


                            nodeName = Welririx.Core.ServerApplication.Strings.LoadLocalString("ChildNodeDisplay_SafetyMessages", GetStateValue(m_DummyResourceApplet)) ;
                            treeId   = "SafetyMessage_" + keyValue;
                            tnw      = BuildOneTreeNode(treeId, nodeName, "SFTY");
                            Page.AddCommand(new CmdAddTreeNode("condInspTree", nodeId, tnw));


                            // The Resource group is added only when the user holds the "Work
                            // Management" server licence. It is added last, after the
                            // SafetyMessage group.
                            if ( CurrentUser.HasPurchasedServerLicense("Work Management") )
                            {
                                nodeName = Welririx.Core.ServerApplication.Strings.LoadLocalString("ChildNodeDisplay_ResourceEstimates", GetStateValue(m_DummyResourceApplet)) ;
                                treeId   = "Resource_" + keyValue;
                                tnw      = BuildOneTreeNode(treeId, nodeName, "RSRC");
                                Page.AddCommand(new CmdAddTreeNode("condInspTree", nodeId, tnw));
                            }
                        }
                    }
                    else
                        Page.AddCommand(new CmdNoMoreTreeNodes("condInspTree", nodeId));
                }
            }
            else
            {
                // The single top node is sorted by text and starts expanded, and its children come
                // from the "RootNode" branch above. Its parent id is the pseudo-id "Root".
                tnw  = BuildOneTreeNode("RootNode", Welririx.Core.ServerApplication.Strings.LoadLocalString("ChildNodeDisplay_InspectionTypes", GetStateValue(m_DummyResourceApplet)), "ROOT");
                tnw.IsSortedByText = true;
                tnw.IsInitiallyExpanded = true;
                Page.AddCommand(new CmdAddTreeNode("condInspTree", nodeId, tnw));
            }

            return result;
        }

        //
        // Description:
        /// <summary>
        /// 	<para>Clear out the right key-info detail to a blank page.</para>
        /// </summary>
        //
        [AppletMethod]
        public Result ClearDetailInfo()
        {
            Result result = Result.Success;
            // Replaces the detail container with the empty NoInfo control. GetNodeInformation uses
            // this for ids it cannot map to a detail applet.
            result = SwapView("InspectionDetailContainer", PagePath + m_APPLETPATH + "Inspections/NoInfo.ascx");
            return result;
        }

        //
        // Description:
        /// <summary>
        /// 	<para>Get tree node information.</para>
        /// </summary>
        //
        [AppletMethod]
        public virtual Result GetNodeInformation()
        {
            Result       result   = Result.Success;
            int          keyValue = 0;
            // Reads the same tree selection state as ExpandTreeNode. The chosen node id decides
            // which component key is set and which child applet is loaded.
            TreeSelectionState tss = GetControlValue("condInspTree") as TreeSelectionState;
            string  nodeId      = tss.ActionNodeId;
            string  nodeAppNeme = null;

            // Only ids with an '_' after the first character are parsed. "RootNode" has none and
            // gets its own branch, and anything else clears the detail area.
            if ( nodeId.IndexOf("_") > 0 )
            {
                string[] strArray = nodeId.Split(new char[1] { '_' });
                if ( strArray[0].Equals("Observation"))
                {
                    keyValue = Int32.Parse(strArray[1]);

                    IComponent servInspTypeObs = CompList.GetByID(m_CL_SERVINSPTYPEOBS);
                    if ( servInspTypeObs  != null )
                    {
                        servInspTypeObs.SetProperty("InspectionType.InspectionTypeKey", keyValue);
                        // The last argument names the component property path that carries the key
                        // into the child applet, matching the property set just above.
                        result = AddChildAppletEx(null, m_APP_SERVINSPTYPEOBSINFO, "InspectionDetailContainer", "ServInspTypeObs.InspectionType.InspectionTypeKey");
                    }
                }
                else if ( strArray[0].Equals("Index"))
                {
                    keyValue = Int32.Parse(strArray[1]);

                    IComponent servInspType = CompList.GetByID(m_CL_SERVINSPTYPE);
                    servInspType.SetProperty("InspectionTypeKey", keyValue);
                    // The asset type is forwarded as an extra argument, so the index view matches
                    // the tree's asset type.
                    result = AddChildAppletEx(null, m_APP_SERVINSPTYPENDXINFO, "InspectionDetailContainer", "ServiceInspType.InspectionTypeKey", new object[] {m_AssetType });
                }
                else if ( strArray[0].Equals("Severities"))
                {
                    // The key here is an observation key, because "Severities_<obsKey>" is created
                    // under an "<obsKey>_OBS" node. That is why it is set as
                    // ObservationDefinitionKey rather than an inspection type key.
                    keyValue = Int32.Parse(strArray[1]);

                    IComponent ServInspSev = CompList.GetByID(m_CL_SERVINSPTYPESEV);
                    ServInspSev.SetProperty("ObservationDefinitionKey.ObservationDefinitionKey", keyValue);
                    result = AddChildAppletEx(null, m_APP_SERVINSPTYPESEVINFO, "InspectionDetailContainer", "ServInspTypeSev.ObservationDefinitionKey.ObservationDefinitionKey", new object[] {"ODEF" }) ;
                }
                else if ( strArray[0].Equals("Details"))
                {
                    keyValue = Int32.Parse(strArray[1]);

                    IComponent serviceInspType = CompList.GetByID(m_CL_SERVINSPTYPE);

                    // The shared inspection type component is cleared before the key is set, so
                    // values loaded for an earlier selection are dropped. If Clear fails, no
                    // detail applet is opened and that failure is returned.
                    result    = serviceInspType.Clear();
                    if (result.IsSuccess)
                    {
                        serviceInspType.SetProperty("InspectionTypeKey", keyValue);
                        result = AddChildAppletEx(null, m_APP_SERVINSPTYPEDETAIL, "InspectionDetailContainer", "ServiceInspType.InspectionTypeKey");
                    }
                }
                else if ( strArray[0].Equals("CompDef"))
                {
                    keyValue = Int32.Parse(strArray[1]);

                    IComponent serviceInspTypeComp = CompList.GetByID(m_CL_SERVINSPTYPECOMP);
                    serviceInspTypeComp.SetProperty("InspectionType.InspectionTypeKey", keyValue);
                    result = AddChildAppletEx(null, m_APP_SERVINSPTYPECOMPINFO, "InspectionDetailContainer", "ServInspTypeComp.InspectionType.InspectionTypeKey");
                }
                else if ( nodeId.IndexOf ("Resource") > -1 )
                {
                    string[] nodeArray = strArray[0].Split(new char[1] {'-' }) ;
                    if ( nodeArray.Length > 1 )
                    {
                        result += AddChildAppletEx(null, "Welririx.AssetManagement.InspectionResourceApplet", "InspectionDetailContainer",  null, m_AssetType, strArray[1], nodeArray[0]);
                    }
                    else
                    {
                        result = ClearDetailInfo();
                    }
                }
                else if ( nodeId.IndexOf ("SafetyMessage") > -1 )
                {
                    // The safety message key is passed on as a string, without numeric parsing.
                    string servInspTypeItemsKey = strArray[1].ToString() ;
                    result += AddChildAppletEx(null, "Welririx.AssetManagement.InspSafetyMessageApplet", "InspectionDetailContainer",  null, m_AssetType, servInspTypeItemsKey);
                }
                else
                {
                     // Generic "<key>_<type>" ids, for example "12_SIT" → key 12 and type "SIT",
                     // or "5_SINDX_12" → index key 5 and type "SINDX". Int32.Parse throws on a
                     // non-numeric first part.
                     keyValue = Int32.Parse(strArray[0]);

                     nodeAppNeme = strArray[1];
                     if ( nodeAppNeme.Equals("SIT"))
                     {
                          IComponent serviceInspType = CompList.GetByID(m_CL_SERVINSPTYPE);
                          if ( serviceInspType != null )
                          {
                            serviceInspType.SetProperty("InspectionTypeKey", keyValue);

                            // If the subclass gives no SIT info applet name, result stays Success
                            // and the detail container is left as it was.
                            if (m_APP_SERVINSPTYPEINFO != null && m_APP_SERVINSPTYPEINFO.Length > 0 )
                               result = AddChildAppletEx(null, m_APP_SERVINSPTYPEINFO, "InspectionDetailContainer", "ServiceInspType.InspectionTypeKey");
                          }
                     }
                     else if ( nodeAppNeme.Equals("OBS"))
                     {
                         IComponent servInspTypeObs = CompList.GetByID(m_CL_SERVINSPTYPEOBS);
                         servInspTypeObs.SetProperty("ObservationDefinitionKey", keyValue);

                         result = AddChildAppletEx(null, m_APP_SERVINSPTYPEOBSDETAIL, "InspectionDetailContainer", "ServInspTypeObs.ObservationDefinitionKey", new object[] {"ODEF" });
                     }
                    else if ( nodeAppNeme.Equals("SINDX"))
                    {
                        // The component registered in SetDefaultValues is used through its
                        // IAssetInspectionIndex interface, and the index key is set directly on
                        // it.
                        IAssetInspectionIndex servInspTypeNdx = (IAssetInspectionIndex)CompList.GetByID(m_CL_INDEX);
                        servInspTypeNdx.InspectionIndexKey = keyValue;
                        result = AddChildAppletEx(null, "Welririx.AssetManagement.AssetCondInspTypeIndexDetailApplet", "InspectionDetailContainer", "AssetInspectionIndex.InspectionIndexKey", new object[] {"INDX" }) ;
                    }
                    else
                        result = ClearDetailInfo();
                }
            }
            else if ( nodeId.Equals("RootNode"))
            {
                IComponent serviceInspType = CompList.GetByID(m_CL_SERVINSPTYPE);
                // The root node sets a fixed InspectionTypeKey of 1. It also passes the asset type
                // and "S" to the summary applet.
                serviceInspType.SetProperty("InspectionTypeKey", 1);
                result = AddChildAppletEx(null, m_APP_SERVINSPINFO, "InspectionDetailContainer", "ServiceInspType.InspectionTypeKey", new object[] {m_AssetType, "S" }) ;
            }
            else
                result = ClearDetailInfo();

            // Only after a successful detail load is the node reset in the tree and rebuilt by
            // ExpandOneNode with the same id. On failure the tree is left untouched and the
            // failure result is returned.
            if ( result.IsSuccess )
            {
                Page.AddCommand(new CmdResetNode("condInspTree", nodeId));
                result = ExpandOneNode(nodeId);
            }
            return result;
        }
    }
}
