/*
 * Loads one floor's design results from the native RevitMiddle reader into memory and answers
 * lookups on them. ReadFlrInfo sets a static current floor that LoadDesign and dsnComNeedDesign
 * both read, so it has to be called first for the floor wanted; until then floor 1 is used. Each
 * LoadDesign call builds a new instance and fills two dictionaries for one element type. The first
 * maps section ID to the loaded object, and the second maps model number to the list of section
 * IDs. The Return…ByJmNo methods go from model number to section ID to object, and
 * dsnComNeedDesign uses the same model-number maps. GetSpreNo, LoadLCNOs, GetLCName and
 * OutputComInf query the native reader directly and need no loaded instance.
 */
using System.Collections.Generic;

namespace RevitData{
    /** *@brief 配筋加载设计类
     * 
     * 作为内存设计数据进行查询
     	*/
    public class Hi_LoadDesign{
	    /// <summary>
	    /// Returns false when dsnInitData returns 0, and in that case Hi_SpreLoadData.LoadData is
	    /// not called.
	    /// </summary>
	    public static bool IntiData(){
		    if (RevitMiddle.Hi_DesginLoadData.dsnInitData() == 0){
                return false;
            }
		    RevitMiddle.Hi_SpreLoadData.LoadData();

		    return true;
	    }
	    /// <summary>
	    /// Always reports true; the outcome of dsnExit is not checked.
	    /// </summary>
	    public static bool ExitData(){
		    RevitMiddle.Hi_DesginLoadData.dsnExit();

		    return true;
	    }
	    public static void ReadFlrInfo(int nFlr)
	    {
		    // m_nCurFlr is static, so this one floor is shared by every instance; instances do not
		    // record which floor they were loaded for.
		    m_nCurFlr = nFlr;
		    RevitMiddle.Hi_DesginLoadData.dsnReadFloorPJ(nFlr);

	    }

	    /// <summary>
	    /// The type branches are separate ifs, but an enum value matches at most one of them, so
	    /// each call fills one kind of element; an unlisted value returns an empty instance.
	    /// </summary>
	    public static Hi_LoadDesign LoadDesign(En_DesElemType enTypes){
		    Hi_LoadDesign hiLoadDesign = new Hi_LoadDesign();
		    if (enTypes == En_DesElemType.EN_DESBEAM){
			    int nCount = RevitMiddle.Hi_SpreBeam.NBeam(m_nCurFlr);
			    int[] pnBeamID= new int[nCount];
			    RevitMiddle.Hi_SpreBeam.FlrBeams(m_nCurFlr, pnBeamID);
			    for (int i = 0; i < nCount; i++){
				    int nBeamID = pnBeamID[i];
				    int nBeamONO = RevitMiddle.Hi_SpreBeam.BeamONO(nBeamID);

				    Hi_DesBeam dDesBeam = Hi_DesBeam.LoadDesBeam(m_nCurFlr, nBeamID);
				    // Dictionary.Add throws if the floor list repeats a section ID. The section
				    // object is stored before the model-number map is updated, so every ID in a
				    // map list has an entry in m_DesBeams.
				    hiLoadDesign.m_DesBeams.Add(nBeamID, dDesBeam);
				    if (!hiLoadDesign.m_BeamJmToSpreNo.ContainsKey(nBeamONO)){
					    List<int> Lst = new List<int>();
					    hiLoadDesign.m_BeamJmToSpreNo.Add(nBeamONO, Lst);
				    }
				    // Several sections can share one model number. For example, beams 11 and 12
				    // both with model number 5 give m_BeamJmToSpreNo[5] = [11, 12] in floor-list
				    // order, and the ByJmNo lookup uses only 11.
				    hiLoadDesign.m_BeamJmToSpreNo[nBeamONO].Add(nBeamID);
			    }
		    }

		    if (enTypes == En_DesElemType.EN_DESCOLUMN){
				int nCount = RevitMiddle.Hi_SpreColumn.NColumn(m_nCurFlr);
			    int[] pnColmnID = new int[nCount];
			    RevitMiddle.Hi_SpreColumn.FlrColumns(m_nCurFlr, pnColmnID);
			    for (int i = 0; i < nCount; i++){			
				    int nColumnID = pnColmnID[i];
				    int nColumnONO = RevitMiddle.Hi_SpreColumn.ColumnONO(nColumnID);
				    Hi_DesColumn dDesColumn = Hi_DesColumn.LoadDesColumn(m_nCurFlr, nColumnID);
				    hiLoadDesign.m_DesColumns.Add(nColumnID, dDesColumn);
                    if (!hiLoadDesign.m_ColumnJmToSpreNo.ContainsKey(nColumnONO))
                    {
					    List<int> Lst = new List<int>();
					    hiLoadDesign.m_ColumnJmToSpreNo.Add(nColumnONO, Lst);
				    }
				    // All section IDs of a model number are kept here; ReturnColumnForceByJmNo
				    // merges them.
				    hiLoadDesign.m_ColumnJmToSpreNo[nColumnONO].Add(nColumnID);

			    }
		    }

		    if (enTypes == En_DesElemType.EN_DESBRACE){
				int nCount = RevitMiddle.Hi_SpreBrace.NBrace(m_nCurFlr);
			    int[] pnBraceID = new int[nCount];
			    RevitMiddle.Hi_SpreBrace.FlrBraces(m_nCurFlr, pnBraceID);
			    for (int i = 0; i < nCount; i++){
				    int nBraceID = pnBraceID[i];
				    int nBraceONO = RevitMiddle.Hi_SpreBrace.BraceONO(nBraceID);

				    Hi_DesBrace dDesBrace = Hi_DesBrace.LoadDesBrace(m_nCurFlr, nBraceID);
				    hiLoadDesign.m_DesBraces.Add(nBraceID, dDesBrace);
                    if (!hiLoadDesign.m_BraceJmToSpreNo.ContainsKey(nBraceONO))
                    {
					    List<int> Lst = new List<int>();
					    hiLoadDesign.m_BraceJmToSpreNo.Add(nBraceONO, Lst);
				    }
				    hiLoadDesign.m_BraceJmToSpreNo[nBraceONO].Add(nBraceID);

			    }
		    }

		    if (enTypes == En_DesElemType.EN_DESWALLBEAM){
				int nCount = RevitMiddle.Hi_SpreWallBeam.NWallBeam(m_nCurFlr);
			    int[] pnWallBeamID = new int[nCount];
			    RevitMiddle.Hi_SpreWallBeam.FlrWallBeam(m_nCurFlr, pnWallBeamID);
			    for (int i = 0; i < nCount; i++){
				    int nWallBeamID = pnWallBeamID[i];
				    int nWallBeamONO = RevitMiddle.Hi_SpreWallBeam.WallBeamONO(nWallBeamID);

				    Hi_DesWallBeam dDesWallBeam = Hi_DesWallBeam.LoadDesWallBeam(m_nCurFlr, nWallBeamID);
				    hiLoadDesign.m_DesWallBeams.Add(nWallBeamID, dDesWallBeam);
                    if (!hiLoadDesign.m_WallBeamJmToSpreNo.ContainsKey(nWallBeamONO))
                    {
					    List<int> Lst = new List<int>();
					    hiLoadDesign.m_WallBeamJmToSpreNo.Add(nWallBeamONO, Lst);
				    }
				    hiLoadDesign.m_WallBeamJmToSpreNo[nWallBeamONO].Add(nWallBeamID);

			    }
		    }
            if (enTypes == En_DesElemType.EN_DESWALLCOLUMN)
            {
                int nCount = RevitMiddle.Hi_SpreWallColumn.NWallColumn(m_nCurFlr);
                int[] pnWallColumnID = new int[nCount];
                RevitMiddle.Hi_SpreWallColumn.FlrWallColumn(m_nCurFlr, pnWallColumnID);
                for (int i = 0; i < nCount; i++)
                {
                    int nWallColumnID = pnWallColumnID[i];
                    Hi_DesWallColumn dDesWallColumn = Hi_DesWallColumn.LoadDesWallColumn(m_nCurFlr, nWallColumnID);
                    hiLoadDesign.m_DesWallColumns.Add(nWallColumnID, dDesWallColumn);
                    // WallColumnONO writes into these 100-slot buffers, and its return value is
                    // used as the entry count. One wall column can appear under several model
                    // numbers, each at a position.
                    int[] pnWallColumnONO = new int[100];
                    int[] pnWallColumnIDPos = new int[100];
                    int nLimitted = RevitMiddle.Hi_SpreWallColumn.WallColumnONO(nWallColumnID, pnWallColumnONO
                                                                                , pnWallColumnIDPos);
                    for (int j = 0; j < nLimitted; j++)
                    {
                        int nWallColumnONO = pnWallColumnONO[j];
                        int nWallColumnIDPos = pnWallColumnIDPos[j];
                        if (!hiLoadDesign.m_WallColumnJmToSpreNo.ContainsKey(nWallColumnONO))
                        {
                            // Each model number gets three slots set to 0, and 0 marks an empty
                            // slot. The position picks the slot, so a position outside 0..2
                            // throws. For example, section 31 at position 1 and section 32 at
                            // position 2 under model 8 give [0, 31, 32].
                            List<int> Lst = new List<int> { 0, 0, 0 };
                            hiLoadDesign.m_WallColumnJmToSpreNo.Add(nWallColumnONO, Lst);
                        }
                        hiLoadDesign.m_WallColumnJmToSpreNo[nWallColumnONO][nWallColumnIDPos] = nWallColumnID;
                    }
                }
            }

		    return hiLoadDesign;
	    }
	    /// <summary>
	    /// Each element loader calls this, so the load-case list is fetched again for every
	    /// element.
	    /// </summary>
	    public static List<int> LoadLCNOs(){
		    List<int> nLCNOs=new List<int>();
		    // The same element-type code is passed whatever kind of element is being loaded, so
		    // beams, columns, braces and wall columns all get the same load-case list.
		    const int ELEMTYPEBEAM=2;
            int nCount = 0;
            int[] pnLCNOs = new int[1000];
            int[] pnLCIdx = new int[1000];
            int[] pnLCSort = new int[1000];

		    RevitMiddle.Hi_DesginLoadData.dsnGetLDCaseBySort(ELEMTYPEBEAM, ref nCount, pnLCNOs, pnLCIdx, pnLCSort);
		    // Only the first nCount entries of the 1000-slot buffer are copied, in the order the
		    // call returned them; pnLCIdx and pnLCSort are passed but not read here.
		    for (int i = 0; i < nCount; i++){
			    nLCNOs.Add(pnLCNOs[i]);
		    }
		    return nLCNOs;
	    }
	    public static string GetLCName(int nNo){
		    return RevitMiddle.Hi_DesginLoadData.dsnGetLDCaseName(nNo);
	    }

        /// <summary>
        /// 根据模型Id获取构件截面ID号
        /// </summary>
        /// <param name="enTypes">构件类型</param>
        /// <param name="nFlr">楼层Id</param>
        /// <param name="nModelNo">建模构件Id</param>
        /// <returns></returns>
	    public static List<int> GetSpreNo(En_DesElemType enTypes, int nFlr, int nModelNo){		
		    // Queries the native reader for floor nFlr directly instead of the loaded maps, so it
		    // works without a LoadDesign instance. For beams, columns, braces and wall beams, no
		    // match gives an empty list, and so does an unlisted type.
		    List<int> nSpreNo = new List<int>();
		    if (enTypes == En_DesElemType.EN_DESBEAM){

			    int nCount = RevitMiddle.Hi_SpreBeam.NBeam(nFlr);
			    int[] pnBeamID = new int[nCount];
			    RevitMiddle.Hi_SpreBeam.FlrBeams(nFlr, pnBeamID);
			    for (int i = 0; i < nCount; i++){				
				    int nBeamID = pnBeamID[i];				
				    int nBeamONO = RevitMiddle.Hi_SpreBeam.BeamONO(nBeamID);
				    if (nModelNo == nBeamONO){
					    nSpreNo.Add(nBeamID);
					    // Beams, braces and wall beams stop at the first matching section, so
					    // their list holds at most one ID.
					    break;
				    }
			    }
		    }
            if (enTypes == En_DesElemType.EN_DESCOLUMN)
            {
                int nCount = RevitMiddle.Hi_SpreColumn.NColumn(nFlr);
                int[] pnColumnID = new int[nCount];
                RevitMiddle.Hi_SpreColumn.FlrColumns(nFlr, pnColumnID);
                for (int i = 0; i < nCount; i++)
                {
                    int nColumnID = pnColumnID[i];
                    int nColumnONO = RevitMiddle.Hi_SpreColumn.ColumnONO(nColumnID);
                    if (nModelNo == nColumnONO)
                    {
                        // Columns do not stop early: every section with this model number is
                        // added, in floor-list order.
                        nSpreNo.Add(nColumnID);
                    }
                }
            }
            if (enTypes == En_DesElemType.EN_DESBRACE)
            {
                int nCount = RevitMiddle.Hi_SpreBrace.NBrace(nFlr);
                int[] pnBraceID = new int[nCount];
                RevitMiddle.Hi_SpreBrace.FlrBraces(nFlr, pnBraceID);
                for (int i = 0; i < nCount; i++)
                {
                    int nBraceID = pnBraceID[i];
                    int nBraceONO = RevitMiddle.Hi_SpreBrace.BraceONO(nBraceID);
                    if (nModelNo == nBraceONO)
                    {
                        nSpreNo.Add(nBraceID);
                        break;
                    }
                }
            }

            if (enTypes == En_DesElemType.EN_DESWALLBEAM)
            {

                int nCount = RevitMiddle.Hi_SpreWallBeam.NWallBeam(nFlr);
                int[] pnWallBeamID = new int[nCount];
                RevitMiddle.Hi_SpreWallBeam.FlrWallBeam(nFlr, pnWallBeamID);
                for (int i = 0; i < nCount; i++)
                {
                    int nWallBeamID = pnWallBeamID[i];
                    int nWallBeamONO = RevitMiddle.Hi_SpreWallBeam.WallBeamONO(nWallBeamID);
                    if (nModelNo == nWallBeamONO)
                    {
                        nSpreNo.Add(nWallBeamID);
                        break;
                    }
                }
            }

            if (enTypes == En_DesElemType.EN_DESWALLCOLUMN)
            {
                // Wall columns return three slots, with 0 meaning empty, filled by position just
                // as LoadDesign does; a later section at the same position overwrites an earlier
                // one.
                nSpreNo = new List<int> { 0, 0, 0 };
                int nCount = RevitMiddle.Hi_SpreWallColumn.NWallColumn(nFlr);
                int[] pnWallColumnID = new int[nCount];
                RevitMiddle.Hi_SpreWallColumn.FlrWallColumn(nFlr, pnWallColumnID);
                for (int i = 0; i < nCount; i++)
                {
                    int nWallColumnID = pnWallColumnID[i];
                    int[] pnWallColumnONO = new int[100];
                    int[] pnWallColumnIDPos = new int[100];
                    int nLimitted = RevitMiddle.Hi_SpreWallColumn.WallColumnONO(nWallColumnID, pnWallColumnONO
                                                                                , pnWallColumnIDPos);
                    for (int j = 0; j <nLimitted;j++ )
                    {
                        int nWallColumnONO = pnWallColumnONO[j];
                        int nWallColumnIDPos = pnWallColumnIDPos[j];
                        if (nModelNo == nWallColumnONO)
                        {
                            nSpreNo[nWallColumnIDPos] = nWallColumnID;
                        }
                    }
                }
            }
		    return nSpreNo;
	    }

	    public static void OutputComInf(En_DesElemType enTypes, int nFlr, int nElemID){
		    //控制验算信息输出
		    int cIntType = 1;
		    // These are the same per-type codes that dsnComNeedDesign uses; an unlisted type keeps
		    // 1.
		    switch (enTypes){
		    case En_DesElemType.EN_DESBEAM:
			    cIntType = 1;
			    break;
		    case En_DesElemType.EN_DESCOLUMN:
			    cIntType = 3;
			    break;
		    case En_DesElemType.EN_DESBRACE:
			    cIntType = 5;
			    break;
		    case En_DesElemType.EN_DESWALLBEAM:
			    cIntType = 6;
			    break;
            case En_DesElemType.EN_DESWALLCOLUMN:
                cIntType = 7;
                break;
		    }
		    RevitMiddle.Hi_DesginLoadData.dsnOutputComInf(nFlr, cIntType, nElemID);
	    }

	    /// <summary>
	    /// The section ID comes from the map of enType. It returns false when the model number is absent.
	    /// </summary>
	    public bool dsnComNeedDesign(En_DesElemType enType, int nElemID){
		    //判断是否需要设计
		    int nPJTp=1;
		    switch (enType){
		    case En_DesElemType.EN_DESBEAM:
			    nPJTp=1;
			    break;
		    case En_DesElemType.EN_DESCOLUMN:
			    nPJTp=3;
			    break;
		    case En_DesElemType.EN_DESBRACE:
			    nPJTp=5;
			    break;
		    case En_DesElemType.EN_DESWALLBEAM:
			    nPJTp=6;
			    break;
		    case En_DesElemType.EN_DESWALLCOLUMN:
			    nPJTp=7;
			    break;
		    default:
			    nPJTp=1;
			    break;
		    }
		    // Codes 3, 5, 6 and 7 pick the column, brace, wall-beam and wall-column maps, and any
		    // other code picks the beam map. So nElemID is a model number, not a section ID, and
		    // only the first section listed for it is checked, on the static current floor.
		    Dictionary<int, List<int>> map = nPJTp == 3 ? m_ColumnJmToSpreNo : nPJTp == 5 ? m_BraceJmToSpreNo : nPJTp == 6 ? m_WallBeamJmToSpreNo : nPJTp == 7 ? m_WallColumnJmToSpreNo : m_BeamJmToSpreNo;
		    if (!map.ContainsKey(nElemID))
		    {
			    return false;
		    }
		    int nSpreID = map[nElemID][0];
		    // Only a native result of exactly 1 counts as needing design.
		    return RevitMiddle.Hi_DesginLoadData.dsnComNeedDesign(m_nCurFlr, nPJTp, nSpreID) == 1;
	    }

        /// <summary>
        /// 从内存读取梁的计算信息
        /// </summary>
        /// <param name="nSpreID">截面Id</param>
        /// <param name="desBeam"></param>
        /// <returns></returns>
        public bool ReturnBeamForceBySpreID(int nSpreID, ref Hi_DesBeam desBeam){		    
		    // On a miss desBeam keeps the value the caller passed.
		    if (!m_DesBeams.ContainsKey(nSpreID))
		    {
			    return false;
		    }
		    desBeam = m_DesBeams[nSpreID];
		    return true;
	    }
        /// <summary>
	    /// 从内存读取梁的计算信息
	    /// </summary>
	    /// <param name="nJmNo">建模构件</param>
	    /// <param name="desBeam"></param>
	    /// <returns></returns>
	    public bool ReturnBeamForceByJmNo(int nJmNo, ref Hi_DesBeam desBeam){		    
		    if(!m_BeamJmToSpreNo.ContainsKey(nJmNo)){
			    return false;
		    }
		    // Only the first section for the model number is used. LoadDesign stores each section
		    // before listing it, so within one instance the inner lookup finds it and the true
		    // result holds.
		    int nSpreID=m_BeamJmToSpreNo[nJmNo][0];
		    ReturnBeamForceBySpreID(nSpreID, ref desBeam);
		    return true;
	    }

        /// <summary>
	    /// 从内存读取柱的计算信息
	    /// </summary>
	    /// <param name="nSpreID">截面构件</param>
	    /// <param name="desColumn"></param>
	    /// <returns></returns>
	    public bool ReturnColumnForceBySpreID(int nSpreID, ref Hi_DesColumn desColumn){		    
		    if (!m_DesColumns.ContainsKey(nSpreID)){
			    return false;
		    }
		    desColumn = m_DesColumns[nSpreID];
		    return true;
	    }
        /// <summary>
	    /// 从内存读取柱的计算信息
	    /// </summary>
	    /// <param name="nJmNo">建模构件</param>
	    /// <param name="desColumn"></param>
	    /// <returns></returns>
	    public bool ReturnColumnForceByJmNo(int nJmNo, ref Hi_DesColumn desColumn){		    
		    if (!m_ColumnJmToSpreNo.ContainsKey(nJmNo)){
			    return false;
		    }
		    List<int> lstSpreID = m_ColumnJmToSpreNo[nJmNo];
		    // Merge changes its base in place, so with several sections the base is the first
		    // section loaded afresh, and the object stored in m_DesColumns stays as it was.
		    ReturnColumnForceBySpreID(lstSpreID[0], ref desColumn);
		    // The floor for the reload is read back from the stored column's m_Rein.nFlr, which
		    // was set when it was loaded. For example, sections [21, 22, 23] give a fresh copy of
		    // 21 merged with 22 and then 23, so each merged value ends as the largest of the
		    // three.
		    if (lstSpreID.Count > 1)
			    desColumn = Hi_DesColumn.LoadDesColumn(desColumn.ReturnColumnAs().nFlr, lstSpreID[0]);
		    for (int i = 1; i < lstSpreID.Count; i++){
			    // The new object is only a placeholder; ReturnColumnForceBySpreID replaces it with
			    // the stored section, which then serves as desIn.
			    Hi_DesColumn desColumn2 = new Hi_DesColumn();
			    ReturnColumnForceBySpreID(lstSpreID[i], ref desColumn2);
			    desColumn.Merge(desColumn2);
		    }
		    return true;
	    }



        /// <summary>
	    /// 从内存读取支撑的计算信息
	    /// </summary>
	    /// <param name="nSpreID">截面构件</param>
	    /// <param name="desBrace"></param>
	    /// <returns></returns>
	    public bool ReturnBraceForceBySpreID(int nSpreID, ref Hi_DesBrace desBrace){		    
		    if (!m_DesBraces.ContainsKey(nSpreID)){
			    return false;
		    }
		    desBrace=m_DesBraces[nSpreID];
		    return true;
	    }
        /// <summary>
	    /// 从内存读取支撑的计算信息
	    /// </summary>
	    /// <param name="nJmNo">建模构件</param>
	    /// <param name="desBrace"></param>
	    /// <returns></returns>
	    public bool ReturnBraceForceByJmNo(int nJmNo, ref Hi_DesBrace desBrace){		    
		    if (!m_BraceJmToSpreNo.ContainsKey(nJmNo)){
			    return false;
		    }
		    // Only the first section under the model number is returned.
		    int nSpreID = m_BraceJmToSpreNo[nJmNo][0];
		    ReturnBraceForceBySpreID(nSpreID,ref desBrace);
		    return true;
	    }


        /// <summary>
	    /// 从内存读取连梁的计算信息
	    /// </summary>
	    /// <param name="nSpreID">截面构件</param>
	    /// <param name="desWallBeam"></param>
	    /// <returns></returns>
	    public bool ReturnWallBeamForceBySpreID(int nSpreID, ref Hi_DesWallBeam desWallBeam){		    
		    if (!m_DesWallBeams.ContainsKey(nSpreID)){
			    return false;
		    }
		    desWallBeam = m_DesWallBeams[nSpreID];
		    return true;
	    }
	    public bool ReturnWallBeamForceByJmNo(int nJmNo, ref Hi_DesWallBeam desWallBeam){		    
		    if (!m_WallBeamJmToSpreNo.ContainsKey(nJmNo)){
			    return false;
		    }
		    // As with beams and braces, only the first listed section is returned.
		    int nSpreID = m_WallBeamJmToSpreNo[nJmNo][0];
		    ReturnWallBeamForceBySpreID(nSpreID, ref desWallBeam);
		    return true;
	    }


	    /// <summary>
	    /// 从内存读取墙柱的计算信息
	    /// </summary>
	    /// <param name="nSpreID">截面构件</param>
	    /// <param name="desWallColumn"></param>
	    /// <returns></returns>
	    public bool ReturnWallColumnForceBySpreID(int nSpreID, ref Hi_DesWallColumn desWallColumn){		    
		    if (!m_DesWallColumns.ContainsKey(nSpreID)){
			    return false;
		    }
		    desWallColumn = m_DesWallColumns[nSpreID];
		    return true;
	    }

        /// <summary>
	    /// 从内存读取墙柱的计算信息
	    /// </summary>
	    /// <param name="nJmNo">建模构件</param>
	    /// <param name="desWallColumn"></param>
	    /// <returns></returns>
	    public bool ReturnWallColumnForceByJmNo(int nJmNo, ref List<Hi_DesWallColumn> desWallColumn){		    
		    if (!m_WallColumnJmToSpreNo.ContainsKey(nJmNo)){
			    return false;
		    }
		    List<int> lstSpreID = m_WallColumnJmToSpreNo[nJmNo];			
		    // A new list replaces whatever the caller passed. Zero slots are skipped, so slots [0,
		    // 31, 32] yield the objects for 31 and 32 in slot order, and the list holds at most
		    // three items.
		    desWallColumn = new List<Hi_DesWallColumn>();
		    for (int i= 0;i<lstSpreID.Count;i++){
                Hi_DesWallColumn desWallColumn2 = new Hi_DesWallColumn();
			    int nSpreID = lstSpreID[i];
			    if (nSpreID!=0){
				    ReturnWallColumnForceBySpreID(nSpreID, ref desWallColumn2);
				    desWallColumn.Add(desWallColumn2);
			    }			
		    }

		    return true;
	    }

	    /// <summary>
	    /// Loaded objects keyed by section ID; in one instance only the dictionary for the type
	    /// given to LoadDesign is filled.
	    /// </summary>
	    private Dictionary<int, Hi_DesBeam> m_DesBeams = new Dictionary<int, Hi_DesBeam>();
	    private Dictionary<int, Hi_DesColumn> m_DesColumns =new Dictionary<int, Hi_DesColumn>();
	    private Dictionary<int, Hi_DesBrace> m_DesBraces = new Dictionary<int, Hi_DesBrace>();
	    private Dictionary<int, Hi_DesWallBeam> m_DesWallBeams = new Dictionary<int, Hi_DesWallBeam>();
	    private Dictionary<int, Hi_DesWallColumn> m_DesWallColumns = new Dictionary<int, Hi_DesWallColumn>();

	    /// <summary>
	    /// Model number to section IDs: a growing list for beams, columns, braces and wall beams,
	    /// and a fixed three-slot list for wall columns.
	    /// </summary>
	    private Dictionary<int, List<int>> m_BeamJmToSpreNo = new Dictionary<int, List<int>>();
	    private Dictionary<int, List<int>> m_ColumnJmToSpreNo = new Dictionary<int, List<int>>();
	    private Dictionary<int, List<int>> m_BraceJmToSpreNo = new Dictionary<int, List<int>>();
	    private Dictionary<int, List<int>> m_WallBeamJmToSpreNo = new Dictionary<int, List<int>>();
        private Dictionary<int, List<int>> m_WallColumnJmToSpreNo = new Dictionary<int, List<int>>();

	    /// <summary>
	    /// Static and shared by all instances; it stays at floor 1 until ReadFlrInfo changes it.
	    /// </summary>
	    static int m_nCurFlr=1;//当前楼层
    }
}
