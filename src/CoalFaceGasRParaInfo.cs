/*
 * Holds the gas-drainage and gas-prediction inputs for one coal face: the mined seam plus up to
 * six neighbouring seams. It loads and saves them as one row of the table that
 * ZipClassName.GetLayerFullName returns for LN_GAPARASCOALFACE, and it computes relative gas
 * emission from them. The seam-code constructor starts a row that does not exist yet, and the
 * face-code constructor reads an existing row by CoalFaceCode. SaveToDB inserts when IsNew is set
 * and otherwise updates by CoalFaceCode, then records the key a new row received. CalQRelatively
 * adds a mined-seam term to a sum of neighbour-seam terms and stores the sum, rounded, in
 * QRelatively. SaveToDB writes that stored value, so call CalQRelatively before saving if the row
 * should carry a current result.
 */
using System;
using System.Text;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using System.Data;
using System.Data.SqlClient;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.GGMS;
namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 瓦斯抽采参数信息
    /// 来自参数表+业务表
    /// </summary>
    public class CoalFaceGasRParaInfo
    {
        /// <summary>
        /// Set only by the new-entry constructor and written only by the insert. The loading
        /// constructor does not select this column, so an object read from the table keeps "" here.
        /// </summary>
        private string m_strCoalSeamCode = "";
        private string m_strWorkFaceName = "";
        /// <summary>
        /// Loaded and saved with the row; CalQRelatively does not read it.
        /// </summary>
        private int m_nToMiningZone = 0;
        /// <summary>
        /// Decides how CalQRelatively builds the mined-seam term. When true it uses a fixed
        /// distribution factor picked by LayeredCount and MiningPartedLayer; when false it uses the
        /// ratio CoalThick / WkHeight.
        /// </summary>
        private bool m_bIsLayered = false;
        /// <summary>
        /// A new object starts at 2, but a NULL column loads as 0. CalQRelatively only recognises
        /// 2, 3 and 4, and gives a mined-seam term of 0 for any other count.
        /// </summary>
        private int m_nLayeredCount = 2;
        /// <summary>
        /// One-based index of the layer being mined within a layered seam. It defaults to 1, and a
        /// NULL column also loads as 1.
        /// </summary>
        private int m_nMiningPartedLayer = 1;
        /// <summary>
        /// Used in the non-layered CoalThick / WkHeight ratio. When WkHeight is below 4.5 it also
        /// scales both caving heights dblM0 (steep seams only) and dblM0Up.
        /// </summary>
        private double m_dblCoalThick = 0.0f;
        /// <summary>
        /// Stored and loaded only; CalQRelatively does not read it.
        /// </summary>
        private double m_dblDepth = 0.0f;
        //开采方式
        private int m_nMiningMethod = 0;
        //相邻煤层是否已经回采
        private bool m_bIsUpperNearWkMininged = false; 
        /// <summary>
        /// CalQRelatively uses its reciprocal as a multiplier on the mined-seam term, so a rate of
        /// 0.8 becomes 1.25. It has to be nonzero for a finite result.
        /// </summary>
        private double m_dblMiningRate = 0.0f; //上行开采时为1,否则为采出率
        /// <summary>
        /// Stored and loaded only; the calculation does not use it.
        /// </summary>
        private double m_dblAvgDayOutput = 0.0f;//工作面日产量
        /// <summary>
        /// Enters only the downward-mining deformation factor, where it is added twice to both the
        /// numerator and the denominator.
        /// </summary>
        private double m_dblTunnWidth = 0.0f;
        /// <summary>
        /// Values 0–2 select the saturating exposure formula and values 3–7 select the power
        /// formula. Any other value leaves the exposure factor dblM1 at 0.
        /// </summary>
        private int m_nCoalType = 0;//放顶煤类型
        /// <summary>
        /// Whole days. Both exposure formulas take it as their only variable.
        /// </summary>
        private int m_nCoalUncoverDays = 0;//煤层暴露时间天数
        /// <summary>
        /// Read twice by CalQRelatively: 0, 1 and 2 pick the management coefficient dblF, and the
        /// same codes pick the coefficient dblR when WkHeight is below 4.5.
        /// </summary>
        private int m_nManageMethod = 0;//工作面管理方式也就是回采方向
        /// <summary>
        /// SrcC minus LeftGasC is the gas difference that every mined-seam factor multiplies.
        /// </summary>
        private double m_dblSrcC = 0.0f;
        private double m_dblLeftGasC = 0.0f;//残余瓦斯含量
        /// <summary>
        /// Working height. Below 4.5 the neighbour terms use the caving-height model, otherwise the
        /// distance model. It is also the divisor of every neighbour term and of the non-layered
        /// thickness ratio.
        /// </summary>
        private double m_dblWkHeight = 0.0f;
        /// <summary>
        /// Face length. It appears in both deformation-factor formulas and, in the height ≥ 4.5
        /// branch, divides each neighbour distance.
        /// </summary>
        private double m_dblWkLength = 0.0f;
        /// <summary>
        /// Stored and loaded only; CalQRelatively does not read it.
        /// </summary>
        private int m_nFallCoalType = 0;//垮落带岩石类型
        /// <summary>
        /// The 45 threshold decides how dblM0 is computed; dblM0Up always uses the cosine of this
        /// angle.
        /// </summary>
        private double m_dblCoalSeamObliquity = 0.0f;//煤层倾角
        //相邻层数量,从1开始
        private int m_nNearLayerCount=0;
        /// <summary>
        /// PosX and PosY are only carried to and from the table; no calculation in this class reads
        /// them.
        /// </summary>
        private double m_dblPosX = 0.0; //工作面开切眼中点X坐标
        private double m_dblPosY = 0.0; //工作面开切眼中点Y坐标

        /// <summary>
        /// Location 0 makes the neighbour's distance factor use dblM0, and any other value uses
        /// dblM0Up, but only when WkHeight is below 4.5. The six fields for neighbour 1 repeat for
        /// neighbours 2 to 6 below.
        /// </summary>
        private int m_nNearLayer1Location = 0;//相邻层1与被采层位置关系
        /// <summary>
        /// Distance to the mined seam. It is divided by a caving height (height &lt; 4.5) or by
        /// WkHeight and WkLength (height ≥ 4.5) to form the neighbour's weight.
        /// </summary>
        private double m_dblDisNearLayer1To = 0;//相邻层一与被采层的层间距大小
        /// <summary>
        /// Multiplies this neighbour's term after being divided by WkHeight.
        /// </summary>
        private double m_dblNearLayer1CoalThick = 0.0;//相邻层煤层厚度
        /// <summary>
        /// A value below 10, together with a coal type of 2 or less, selects the exponential
        /// desorption formula, where this value is also the divisor inside the exponent.
        /// </summary>
        private double m_dblNearLayer1SrcC = 0.0;//相邻层层瓦斯含量
        /// <summary>
        /// Read only when the neighbour is treated as outburst-prone, that is, gas content 10 or
        /// more or coal type above 2.
        /// </summary>
        private double m_dblNearLayer1Vadf = 0.0;//相邻层层挥发分
        /// <summary>
        /// Compared against 2 together with the gas content to choose between the exponential
        /// formula and the volatile-matter bands.
        /// </summary>
        private int m_nNearLayer1CoalType = 0;//相邻层煤层类型

        /// <summary>
        /// Neighbour 2 contributes only when NearLayerCount is above 1.
        /// </summary>
        private int m_nNearLayer2Location = 0;//相邻层2与被采层位置关系
        private double m_dblDisNearLayer2To = 0;//相邻层二与被采层的层间距大小
        private double m_dblNearLayer2CoalThick = 0.0;//相邻层二煤层厚度
        private double m_dblNearLayer2SrcC = 0.0;//相邻层二层瓦斯含量
        private double m_dblNearLayer2Vadf = 0.0;//相邻层二层挥发分
        private int m_nNearLayer2CoalType = 0;//相邻层二煤层类型
        
        /// <summary>
        /// Neighbour 3 contributes only when NearLayerCount is above 2.
        /// </summary>
        private int m_nNearLayer3Location = 0;//相邻层3与被采层位置关系
        private double m_dblDisNearLayer3To = 0;//相邻层三与被采层的层间距大小
        private double m_dblNearLayer3CoalThick = 0.0;//相邻层三煤层厚度
        private double m_dblNearLayer3SrcC = 0.0;//相邻层三层瓦斯含量
        private double m_dblNearLayer3Vadf = 0.0;//相邻层三层挥发分
        private int m_nNearLayer3CoalType = 0;//相邻层三煤层类型

        /// <summary>
        /// Neighbour 4 contributes only when NearLayerCount is above 3.
        /// </summary>
        private int m_nNearLayer4Location = 0;//相邻层4与被采层位置关系
        private double m_dblDisNearLayer4To = 0;//相邻层四与被采层的层间距大小
        private double m_dblNearLayer4CoalThick = 0.0;//相邻层四煤层厚度
        private double m_dblNearLayer4SrcC = 0.0;//相邻层四层瓦斯含量
        private double m_dblNearLayer4Vadf = 0.0;//相邻层四层挥发分
        private int m_nNearLayer4CoalType = 0;//相邻层四煤层类型
  
        /// <summary>
        /// Neighbour 5 contributes only when NearLayerCount is above 4.
        /// </summary>
        private int m_nNearLayer5Location = 0;//相邻层5与被采层位置关系
        private double m_dblDisNearLayer5To = 0;//相邻层五与被采层的层间距大小
        private double m_dblNearLayer5CoalThick = 0.0;//相邻层五煤层厚度
        private double m_dblNearLayer5SrcC = 0.0;//相邻层五层瓦斯含量
        private double m_dblNearLayer5Vadf = 0.0;//相邻层五层挥发分
        private int m_nNearLayer5CoalType = 0;//相邻层五煤层类型

        /// <summary>
        /// Neighbour 6 contributes only when NearLayerCount is above 5. Counts of 6 or more use all
        /// six neighbours.
        /// </summary>
        private int m_nNearLayer6Location = 0;//相邻层6与被采层位置关系
        private double m_dblDisNearLayer6To = 0;//相邻层六与被采层的层间距大小
        private double m_dblNearLayer6CoalThick = 0.0;//相邻层六煤层厚度
        private double m_dblNearLayer6SrcC = 0.0;//相邻层六层瓦斯含量
        private double m_dblNearLayer6Vadf = 0.0;//相邻层六层挥发分
        private int m_nNearLayer6CoalType = 0;//相邻层六煤层类型
        //瓦斯基础业务数据
        private double m_dblQRelatively = 0.0;//相对瓦斯涌出量
        /// <summary>
        /// Chooses INSERT or UPDATE in SaveToDB. A successful save clears it.
        /// </summary>
        private bool m_bIsNew = false;
        /// <summary>
        /// -1 means no row is known: a new object that has not been saved, or a requested code with
        /// no row.
        /// </summary>
        private int m_nWorkFaceCode = -1;
        #region "初始化"
        /// <summary>
        /// 新条目
        /// </summary>
        /// <param name="strCoalSeamCode"></param>
        public CoalFaceGasRParaInfo(string strCoalSeamCode)
        {
            // The row does not exist yet, so the key stays -1 until SaveToDB inserts it and reads
            // back the database-assigned CoalFaceCode.
            this.m_bIsNew = true;
            this.m_strCoalSeamCode = strCoalSeamCode;
        }
        /// <summary>
        /// 已有数据条目
        /// </summary>
        /// <param name="nWorkFaceCode"></param>
        public CoalFaceGasRParaInfo(int  nWorkFaceCode )
        {
            // The key is set before the query and is replaced by -1 if no row matches.
            this.m_nWorkFaceCode = nWorkFaceCode;
            this.m_bIsNew = false;
            //取得该条目的信息
            SqlConnection cnMSRP = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString);
            // There is no catch here. Errors from Open or the query reach the caller, and the
            // finally block still disposes the connection.
            try
            {
                // The position of each column in this list is the ordinal read below, from 0
                // (WorkFaceName) to 60 (MiningPartedLayer). A new column has to be appended and
                // read at index 61, or every later read shifts. CoalSeamCode is not selected.
                string strSql = "Select WorkFaceName,CoalThick,IsLayered,LayeredCount,MiningMethod,IsUpperNearWkMininged,MiningRate," +
                    "TunnWidth,CoalType,CoalUncoverDays,ManageMethod,SrcC,LeftGasC,WkHeight,WkLength,FallCoalType,CoalSeamObliquity," +
                    "NearLayerCount,NearLayer1Location,DisNearLayer1To,NearLayer1CoalThick,NearLayer1SrcC,NearLayer1Vadf,NearLayer2Location," +
                    "DisNearLayer2To,NearLayer2CoalThick,NearLayer2SrcC,NearLayer2Vadf,NearLayer3Location,DisNearLayer3To,NearLayer3CoalThick," +
                    "NearLayer3SrcC,NearLayer3Vadf,QRelatively,PosX,PosY,ToMiningZone,AvgDayOutput,NearLayer1CoalType,NearLayer2CoalType,NearLayer3CoalType "+
                    ",NearLayer4SrcC,NearLayer4Vadf,NearLayer4Location,DisNearLayer4To,NearLayer4CoalThick,NearLayer4CoalType,NearLayer5SrcC,NearLayer5Vadf,NearLayer5Location,DisNearLayer5To,NearLayer5CoalThick,NearLayer5CoalType"+
                    ",NearLayer6SrcC,NearLayer6Vadf,NearLayer6Location,DisNearLayer6To,NearLayer6CoalThick,NearLayer6CoalType,Depth,MiningPartedLayer From " +
                    ZipClassName.GetLayerFullName(EnumLayerName.LN_GAPARASCOALFACE) + " Where CoalFaceCode=" + nWorkFaceCode + "";
                // The connection is opened only after the SQL text is built, so a failure while
                // building it never leaves an open connection.
                cnMSRP.Open();
                SqlCommand beginCommand = new SqlCommand(strSql, cnMSRP);
                SqlDataReader dataReader = beginCommand.ExecuteReader();
                // Only the first row is read; CoalFaceCode is expected to identify a single row.
                if (dataReader.Read())
                {
                
                    this.m_nWorkFaceCode = nWorkFaceCode;
                    // A NULL column becomes "", 0 or false throughout, except MiningPartedLayer,
                    // which becomes 1.
                    this.m_strWorkFaceName = dataReader.IsDBNull(0) ? "" : dataReader.GetString(0);
                    this.m_dblCoalThick = dataReader.IsDBNull(1) ? 0.0 : dataReader.GetDouble(1);
                    // The bit columns are read with GetBoolean, matching SaveToDB, which writes
                    // these flags as 0 or 1.
                    this.m_bIsLayered = dataReader.IsDBNull(2) ? false : dataReader.GetBoolean(2);
                    this.m_nLayeredCount = dataReader.IsDBNull(3) ? 0 : dataReader.GetInt32(3);
                    this.m_nMiningMethod = dataReader.IsDBNull(4) ? 0 : dataReader.GetInt32(4);
                    this.m_bIsUpperNearWkMininged = dataReader.IsDBNull(5) ? false : dataReader.GetBoolean(5);
                    this.m_dblMiningRate = dataReader.IsDBNull(6) ? 0 : dataReader.GetDouble(6);

                    this.m_dblTunnWidth = dataReader.IsDBNull(7) ? 0 : dataReader.GetDouble(7);
                    this.m_nCoalType = dataReader.IsDBNull(8) ? 0 : dataReader.GetInt32(8);
                    this.m_nCoalUncoverDays = dataReader.IsDBNull(9) ? 0 : dataReader.GetInt32(9);
                    this.m_nManageMethod = dataReader.IsDBNull(10) ? 0 : dataReader.GetInt32(10);
                    this.m_dblSrcC = dataReader.IsDBNull(11) ? 0 : dataReader.GetDouble(11);
                    this.m_dblLeftGasC = dataReader.IsDBNull(12) ? 0 : dataReader.GetDouble(12);

                    this.m_dblWkHeight = dataReader.IsDBNull(13) ? 0 : dataReader.GetDouble(13);
                    this.m_dblWkLength = dataReader.IsDBNull(14) ? 0 : dataReader.GetDouble(14);
                    this.m_nFallCoalType = dataReader.IsDBNull(15) ? 0 : dataReader.GetInt32(15);
                    this.m_dblCoalSeamObliquity = dataReader.IsDBNull(16) ? 0 : dataReader.GetDouble(16);
                    // Loaded before the neighbour values; CalQRelatively uses it to decide how
                    // many of the six neighbour blocks count.
                    this.m_nNearLayerCount = dataReader.IsDBNull(17) ? 0 : dataReader.GetInt32(17);
                    this.m_nNearLayer1Location = dataReader.IsDBNull(18) ? 0 : dataReader.GetInt32(18);
                    this.m_dblDisNearLayer1To = dataReader.IsDBNull(19) ? 0 : dataReader.GetDouble(19);

                    this.m_dblNearLayer1CoalThick = dataReader.IsDBNull(20) ? 0 : dataReader.GetDouble(20);
                    this.m_dblNearLayer1SrcC = dataReader.IsDBNull(21) ? 0 : dataReader.GetDouble(21);
                    this.m_dblNearLayer1Vadf = dataReader.IsDBNull(22) ? 0 : dataReader.GetDouble(22);
                    this.m_nNearLayer2Location = dataReader.IsDBNull(23) ? 0 : dataReader.GetInt32(23);
                    this.m_dblDisNearLayer2To = dataReader.IsDBNull(24) ? 0 : dataReader.GetDouble(24);
                    this.m_dblNearLayer2CoalThick = dataReader.IsDBNull(25) ? 0 : dataReader.GetDouble(25);

                    this.m_dblNearLayer2SrcC = dataReader.IsDBNull(26) ? 0 : dataReader.GetDouble(26);
                    this.m_dblNearLayer2Vadf = dataReader.IsDBNull(27) ? 0 : dataReader.GetDouble(27);
                    this.m_nNearLayer3Location = dataReader.IsDBNull(28) ? 0 : dataReader.GetInt32(28);
                    this.m_dblDisNearLayer3To = dataReader.IsDBNull(29) ? 0 : dataReader.GetDouble(29);
                    this.m_dblNearLayer3CoalThick = dataReader.IsDBNull(30) ? 0 : dataReader.GetDouble(30);
                    this.m_dblNearLayer3SrcC = dataReader.IsDBNull(31) ? 0 : dataReader.GetDouble(31);

                    this.m_dblNearLayer3Vadf = dataReader.IsDBNull(32) ? 0 : dataReader.GetDouble(32);
                    this.m_dblQRelatively = dataReader.IsDBNull(33) ? 0 : dataReader.GetDouble(33);
                    this.m_dblPosX = dataReader.IsDBNull(34) ? 0 : dataReader.GetDouble(34);
                    this.m_dblPosY = dataReader.IsDBNull(35) ? 0 : dataReader.GetDouble(35);
                    this.m_nToMiningZone = dataReader.IsDBNull(36) ? 0 : dataReader.GetInt32(36);
                    this.m_dblAvgDayOutput = dataReader.IsDBNull(37) ? 0 : dataReader.GetDouble(37);

                    // Neighbours 1–3 have their coal types at ordinals 38–40, apart from their
                    // other fields, while neighbours 4–6 keep six adjacent ordinals in the order
                    // SrcC, Vadf, Location, Dis, Thick, Type.
                    this.m_nNearLayer1CoalType = dataReader.IsDBNull(38) ? 0 : dataReader.GetInt32(38);
                    this.m_nNearLayer2CoalType = dataReader.IsDBNull(39) ? 0 : dataReader.GetInt32(39);
                    this.m_nNearLayer3CoalType = dataReader.IsDBNull(40) ? 0 : dataReader.GetInt32(40);

                    this.m_dblNearLayer4SrcC = dataReader.IsDBNull(41) ? 0 : dataReader.GetDouble(41);
                    this.m_dblNearLayer4Vadf = dataReader.IsDBNull(42) ? 0 : dataReader.GetDouble(42);
                    this.m_nNearLayer4Location = dataReader.IsDBNull(43) ? 0 : dataReader.GetInt32(43);
                    this.m_dblDisNearLayer4To = dataReader.IsDBNull(44) ? 0 : dataReader.GetDouble(44);
                    this.m_dblNearLayer4CoalThick = dataReader.IsDBNull(45) ? 0 : dataReader.GetDouble(45);
                    this.m_nNearLayer4CoalType = dataReader.IsDBNull(46) ? 0 : dataReader.GetInt32(46);

                    this.m_dblNearLayer5SrcC = dataReader.IsDBNull(47) ? 0 : dataReader.GetDouble(47);
                    this.m_dblNearLayer5Vadf = dataReader.IsDBNull(48) ? 0 : dataReader.GetDouble(48);
                    this.m_nNearLayer5Location = dataReader.IsDBNull(49) ? 0 : dataReader.GetInt32(49);
                    this.m_dblDisNearLayer5To = dataReader.IsDBNull(50) ? 0 : dataReader.GetDouble(50);
                    this.m_dblNearLayer5CoalThick = dataReader.IsDBNull(51) ? 0 : dataReader.GetDouble(51);
                    this.m_nNearLayer5CoalType = dataReader.IsDBNull(52) ? 0 : dataReader.GetInt32(52);

                    this.m_dblNearLayer6SrcC = dataReader.IsDBNull(53) ? 0 : dataReader.GetDouble(53);
                    this.m_dblNearLayer6Vadf = dataReader.IsDBNull(54) ? 0 : dataReader.GetDouble(54);
                    this.m_nNearLayer6Location = dataReader.IsDBNull(55) ? 0 : dataReader.GetInt32(55);
                    this.m_dblDisNearLayer6To = dataReader.IsDBNull(56) ? 0 : dataReader.GetDouble(56);
                    this.m_dblNearLayer6CoalThick = dataReader.IsDBNull(57) ? 0 : dataReader.GetDouble(57);
                    this.m_nNearLayer6CoalType = dataReader.IsDBNull(58) ? 0 : dataReader.GetInt32(58);
                    // Depth and MiningPartedLayer are the last two selected columns, at ordinals
                    // 59 and 60.
                    this.m_dblDepth = dataReader.IsDBNull(59) ? 0 : dataReader.GetDouble(59);
                    // Unlike every other column, a NULL here loads as 1, matching the field's
                    // initial value.
                    this.m_nMiningPartedLayer = dataReader.IsDBNull(60) ? 1 : dataReader.GetInt32(60);
                }
                else
                {
                    // All other fields keep their initial values. IsNew stays false, so a later
                    // SaveToDB runs an UPDATE with CoalFaceCode=-1.
                    this.m_nWorkFaceCode = -1;
                }
               
            }
            finally
            {
                // Disposing the connection closes it. The data reader is not closed separately
                // before this.
                if (cnMSRP != null) cnMSRP.Dispose();
            }
        }
        #endregion
        #region" DB 操作 "
        /// <summary>
        /// 把数据保存到数据表中
        /// </summary>
        /// <returns></returns>
        public bool SaveToDB()
        {
            // Any exception during connect, execute or commit is turned into a false return. No
            // exception detail reaches the caller.
            try
            {
                // A fresh connection for each save, opened and disposed within this call.
                SqlConnection cnMSRP = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString);

                try
                {
                    cnMSRP.Open();
                    // Filled by exactly one of the two branches below, then reused for the key
                    // query.
                    string strSql = "";
                    // IsNew decides between INSERT and UPDATE.
                    if (this.m_bIsNew)
                    {
                        // The INSERT column list and its VALUES list must stay in the same order,
                        // since values bind by position. Numbers are appended as text and the two
                        // flags as 0 or 1 via Convert.ToInt32. No CoalFaceCode is supplied, so the
                        // database assigns the key. TABLOCKX holds an exclusive table lock until
                        // the transaction ends.
                        strSql = "Insert Into " + ZipClassName.GetLayerFullName(EnumLayerName.LN_GAPARASCOALFACE) + " WITH (TABLOCKX)(WorkFaceName,CoalThick,Depth,IsLayered,LayeredCount,MiningPartedLayer,"
                            + "MiningMethod,IsUpperNearWkMininged,MiningRate,TunnWidth,CoalType,CoalUncoverDays,ManageMethod,SrcC,LeftGasC,WkHeight,WkLength,"
                            + "FallCoalType,CoalSeamObliquity,NearLayerCount,NearLayer1Location,DisNearLayer1To,NearLayer1CoalThick,NearLayer1SrcC,NearLayer1Vadf,"
                            + "NearLayer2Location,DisNearLayer2To,NearLayer2CoalThick,NearLayer2SrcC,NearLayer2Vadf,NearLayer3Location,DisNearLayer3To,NearLayer3CoalThick,NearLayer3SrcC,"
                            + "NearLayer3Vadf,QRelatively,PosX,PosY,CoalSeamCode,ToMiningZone,AvgDayOutput,NearLayer1CoalType,NearLayer2CoalType,NearLayer3CoalType,NearLayer4SrcC,NearLayer4Vadf,NearLayer4Location,DisNearLayer4To,NearLayer4CoalThick,NearLayer4CoalType"
                            +",NearLayer5SrcC,NearLayer5Vadf,NearLayer5Location,DisNearLayer5To,NearLayer5CoalThick,NearLayer5CoalType,NearLayer6SrcC,NearLayer6Vadf,NearLayer6Location,DisNearLayer6To,NearLayer6CoalThick,NearLayer6CoalType) Values(@WorkFaceName,"
                            + this.m_dblCoalThick + "," + this.m_dblDepth+"," + Convert.ToInt32(this.m_bIsLayered) + "," + this.m_nLayeredCount
                            + "," + this.m_nMiningPartedLayer + "," + this.m_nMiningMethod + ","
                            + Convert.ToInt32(this.m_bIsUpperNearWkMininged) + "," + this.m_dblMiningRate
                            + "," + this.m_dblTunnWidth + "," + this.m_nCoalType + "," + this.m_nCoalUncoverDays
                            + "," + this.m_nManageMethod + "," + this.m_dblSrcC + "," + this.m_dblLeftGasC
                            + "," + this.m_dblWkHeight + "," + this.m_dblWkLength + "," + this.m_nFallCoalType
                            + "," + this.m_dblCoalSeamObliquity 
                            + "," + this.m_nNearLayerCount
                            + "," + this.m_nNearLayer1Location + "," + this.m_dblDisNearLayer1To + "," + this.m_dblNearLayer1CoalThick
                            + "," + this.m_dblNearLayer1SrcC + "," + this.m_dblNearLayer1Vadf
                            + "," + this.m_nNearLayer2Location + "," + this.m_dblDisNearLayer2To + "," + this.m_dblNearLayer2CoalThick
                            + "," + this.m_dblNearLayer2SrcC + "," + this.m_dblNearLayer2Vadf
                            + "," + this.m_nNearLayer3Location + "," + this.m_dblDisNearLayer3To + "," + this.m_dblNearLayer3CoalThick
                            + "," + this.m_dblNearLayer3SrcC + "," + this.m_dblNearLayer3Vadf
                            + "," + this.m_dblQRelatively + "," + this.m_dblPosX + "," + this.m_dblPosY
                            + ",@CoalSeamCode"
                            + "," + this.m_nToMiningZone + "," + this.m_dblAvgDayOutput
                            + "," + this.m_nNearLayer1CoalType + "," + this.m_nNearLayer2CoalType + "," + this.m_nNearLayer3CoalType
                            + "," + this.m_dblNearLayer4SrcC + "," + this.m_dblNearLayer4Vadf+ "," + this.m_nNearLayer4Location + "," + this.m_dblDisNearLayer4To + "," + this.m_dblNearLayer4CoalThick 
                            + "," + this.m_nNearLayer4CoalType
                            + "," + this.m_dblNearLayer5SrcC + "," + this.m_dblNearLayer5Vadf + "," + this.m_nNearLayer5Location + "," + this.m_dblDisNearLayer5To + "," + this.m_dblNearLayer5CoalThick
                            + "," + this.m_nNearLayer5CoalType
                            + "," + this.m_dblNearLayer6SrcC + "," + this.m_dblNearLayer6Vadf + "," + this.m_nNearLayer6Location + "," + this.m_dblDisNearLayer6To + "," + this.m_dblNearLayer6CoalThick
                            + "," + this.m_nNearLayer6CoalType
                            + ")";
                    }
                    else
                    {
                        // The UPDATE rewrites every stored value except CoalSeamCode and the key.
                        // It targets the row whose CoalFaceCode equals the current
                        // m_nWorkFaceCode.
                        strSql =  "UpDate " + ZipClassName.GetLayerFullName(EnumLayerName.LN_GAPARASCOALFACE) + " Set WorkFaceName=@WorkFaceName"
                            + ",CoalThick=" + this.m_dblCoalThick + ",Depth=" + this.m_dblDepth + ",IsLayered=" + Convert.ToInt32(this.m_bIsLayered)
                            + ",LayeredCount=" + this.m_nLayeredCount + ",MiningPartedLayer=" + this.m_nMiningPartedLayer + ",MiningMethod=" + this.m_nMiningMethod
                            + ",IsUpperNearWkMininged=" + Convert.ToInt32(this.m_bIsUpperNearWkMininged) + ",MiningRate=" + this.m_dblMiningRate
                            + ",TunnWidth=" + this.m_dblTunnWidth + ",CoalType=" + this.m_nCoalType + ",CoalUncoverDays=" + this.m_nCoalUncoverDays
                            + ",ManageMethod=" + this.m_nManageMethod + ",SrcC=" + this.m_dblSrcC + ",LeftGasC=" + this.m_dblLeftGasC
                            + ",WkHeight=" + this.m_dblWkHeight + ",WkLength=" + this.m_dblWkLength + ",FallCoalType=" + this.m_nFallCoalType
                            + ",CoalSeamObliquity=" + this.m_dblCoalSeamObliquity  
                            + ",NearLayerCount=" + this.m_nNearLayerCount
                            + ",NearLayer1Location=" + this.m_nNearLayer1Location + ",DisNearLayer1To=" + this.m_dblDisNearLayer1To + ",NearLayer1CoalThick=" + this.m_dblNearLayer1CoalThick
                            + ",NearLayer1SrcC=" + this.m_dblNearLayer1SrcC + ",NearLayer1Vadf=" + this.m_dblNearLayer1Vadf
                            + ",NearLayer2Location=" + this.m_nNearLayer2Location + ",DisNearLayer2To=" + this.m_dblDisNearLayer2To + ",NearLayer2CoalThick=" + this.m_dblNearLayer2CoalThick
                            + ",NearLayer2SrcC=" + this.m_dblNearLayer2SrcC + ",NearLayer2Vadf=" + this.m_dblNearLayer2Vadf
                            + ",NearLayer3Location=" + this.m_nNearLayer3Location + ",DisNearLayer3To=" + this.m_dblDisNearLayer3To
                            + ",NearLayer3CoalThick=" + this.m_dblNearLayer3CoalThick
                            + ",NearLayer3SrcC=" + this.m_dblNearLayer3SrcC + ",NearLayer3Vadf=" + this.m_dblNearLayer3Vadf
                            + ",QRelatively=" + this.m_dblQRelatively + ",PosX=" + this.m_dblPosX + ",PosY=" + this.m_dblPosY
                            + ",ToMiningZone=" + this.m_nToMiningZone + ",AvgDayOutput=" + this.m_dblAvgDayOutput
                            + ",NearLayer1CoalType=" + this.m_nNearLayer1CoalType + ",NearLayer2CoalType=" + this.m_nNearLayer2CoalType + ",NearLayer3CoalType=" + this.m_nNearLayer3CoalType
                            + ",NearLayer4Location=" + this.m_nNearLayer4Location + ",DisNearLayer4To=" + this.m_dblDisNearLayer4To + ",NearLayer4CoalThick=" + this.m_dblNearLayer4CoalThick
                            + ",NearLayer4SrcC=" + this.m_dblNearLayer4SrcC + ",NearLayer4Vadf=" + this.m_dblNearLayer4Vadf + ",NearLayer4CoalType=" + this.m_nNearLayer4CoalType
                            + ",NearLayer5Location=" + this.m_nNearLayer5Location + ",DisNearLayer5To=" + this.m_dblDisNearLayer5To + ",NearLayer5CoalThick=" + this.m_dblNearLayer5CoalThick
                            + ",NearLayer5SrcC=" + this.m_dblNearLayer5SrcC + ",NearLayer5Vadf=" + this.m_dblNearLayer5Vadf + ",NearLayer5CoalType=" + this.m_nNearLayer5CoalType
                            + ",NearLayer6Location=" + this.m_nNearLayer6Location + ",DisNearLayer6To=" + this.m_dblDisNearLayer6To + ",NearLayer6CoalThick=" + this.m_dblNearLayer6CoalThick
                            + ",NearLayer6SrcC=" + this.m_dblNearLayer6SrcC + ",NearLayer6Vadf=" + this.m_dblNearLayer6Vadf + ",NearLayer6CoalType=" + this.m_nNearLayer6CoalType
                            + " Where CoalFaceCode=" + this.m_nWorkFaceCode + "";
                    }
                   
                    // The write and the key query run in the same transaction, so the table lock
                    // taken by the insert is still held while MAX is read.
                    SqlTransaction pTrans = cnMSRP.BeginTransaction();
                    // The command is bound to the transaction; a command on a connection with an
                    // open transaction must carry it.
                    SqlCommand cmd = new SqlCommand(strSql, cnMSRP, pTrans);
                    // Null strings are replaced by "" so the parameter always carries a value.
                    // Both statements get both parameters, though the UPDATE text refers only to
                    // @WorkFaceName.
                    cmd.Parameters.AddWithValue("@WorkFaceName", this.m_strWorkFaceName ?? "");
                    cmd.Parameters.AddWithValue("@CoalSeamCode", this.m_strCoalSeamCode ?? "");
                    // The affected-row count is not examined.
                    cmd.ExecuteNonQuery();
                    //重新取得当前条目的ID
                    // The largest key is this insert's because the insert's table lock keeps other
                    // inserts out until commit.
                    strSql = "Select Max(CoalFaceCode) From " + ZipClassName.GetLayerFullName(EnumLayerName.LN_GAPARASCOALFACE);
                    // The new command must be given the same transaction as the write.
                    cmd = new SqlCommand(strSql, cnMSRP, pTrans);
                    // Returns the highest CoalFaceCode in the table.
                    object objID = cmd.ExecuteScalar();
                    // Commit ends the transaction and releases the exclusive lock taken by the
                    // insert.
                    pTrans.Commit();
                    if (objID != null)
                    {
                        // Only a new row takes the key. For example, if keys 1–41 existed before
                        // this insert, objID is 42. An updated row keeps its key.
                        if (this.m_bIsNew) this.m_nWorkFaceCode = Convert.ToInt32(objID);
                        // After one successful save, later saves on this object run UPDATE.
                        this.m_bIsNew = false;
                    }
                    else
                    {
                        // With no key returned, the object is marked as having no row.
                        this.m_nWorkFaceCode = -1;
                    }
                }
                finally
                {
                    // Runs whether or not the SQL succeeded, before either return.
                    if (cnMSRP != null) cnMSRP.Dispose();
                }
                // Reached only when the write, the key query and the commit all completed without
                // an exception.
                return true;
            }
            catch (Exception)
            {
                // The object's fields, including IsNew and the key, are left as they were at the
                // point of failure.
                return false;
            }
        }
        #endregion
        #region "瓦斯预测相关计算"
        /// <summary>
        /// 相对瓦斯涌出量计算
        /// </summary>
        /// <returns></returns>
        public double CalQRelatively()
        {
            
            // The mined-seam term. It is the product of the management coefficient, the reciprocal
            // of the mining rate, the deformation factor, a layering factor and the gas difference
            // SrcC − LeftGasC.
            double dblL0 = 0.0; //邻近层瓦斯含量分数
            // The management coefficient picked from ManageMethod below. Its reciprocal partner
            // dblL1 = 1 / MiningRate is computed just after the switch.
            double dblF = 0.0;//管理系数

            // dblWaterReviseNo ends up equal to the neighbour sum accumulated in
            // dblFracWaterReviseNo.
            double dblL1, dblWaterReviseNo;

            //管理系数计算
            switch (this.m_nManageMethod)
            {
                // Each management code maps to one coefficient, for example code 0 gives dblF =
                // 1.3.
                case 0://全陷落
                    dblF = 1.3;
                    break;
                case 1://半陷落
                    dblF = 1.2;
                    break;
                case 2://充填
                    dblF = 1.1;
                    break;
                // Any code other than 0, 1 or 2 gets the same 1.1 as code 2.
                default:
                    dblF = 1.1;
                    break;
            }
            //回采率倒数
            dblL1 = 1.0 / this.m_dblMiningRate;


            //煤层暴露时间影响因子计算
            double dblM1 = 0.0;
            // The exposure factor dblM1 feeds the deformation factor. Coal types outside 0–7 leave
            // it at 0, which makes dblL3 exactly 1.
            switch (this.m_nCoalType)
            {
                // Saturating formula. For example, 100 exposure days gives 0.253455 × 100 / (1 +
                // 1.83) = 25.3455 / 2.83 ≈ 8.956.
                case 0://焦煤
                case 1://瘦煤
                case 2://贫煤
                    dblM1 = 0.253455 * this.m_nCoalUncoverDays / (1.0 + 0.0183 * this.m_nCoalUncoverDays);
                    break;
                // Power formula. For example, 100 days gives 0.08 × 100^0.55 ≈ 0.08 × 12.589 ≈
                // 1.007.
                case 3://无烟煤
                case 4://一层无烟煤
                case 5://二层无烟煤
                case 6://三层无烟煤
                case 7://四层无烟煤
                    dblM1 = 0.08 * System.Math.Pow(this.m_nCoalUncoverDays, 0.55);
                    break;
            }
            //变形校正系数计算
            double dblL3 = 0.0;
            // MiningMethod 0 takes the downward formulas below, and every other value takes the
            // upward formula.
            if (this.m_nMiningMethod == 0)//下行开采:条带掘进宽度
            {
                // The already-mined flag matters only on the downward path.
                if (this.m_bIsUpperNearWkMininged)
                {
                    // With the neighbouring face already mined, the deformation factor is fixed at
                    // 1 regardless of exposure.
                    dblL3 = 1.0;
                }
                else
                {
                    // This widens the face by the exposure factor. For example, WkLength 150,
                    // dblM1 8.956 and TunnWidth 4 give (150 + 17.912 + 8) / (150 + 8) = 175.912 /
                    // 158 ≈ 1.113.
                    dblL3 = (this.m_dblWkLength + 2.0 * dblM1 + 2.0 * this.m_dblTunnWidth) / (this.m_dblWkLength + 2.0 * this.m_dblTunnWidth);
                }
            }
            else//上行开采:上行开采宽度
            {

                // This narrows the face instead, for example (150 − 17.912) / 150 ≈ 0.881 with the
                // same numbers. WkLength must be nonzero.
                dblL3 = (this.m_dblWkLength - 2.0 * dblM1) / this.m_dblWkLength;
            }
            //被采煤层瓦斯含量分布系数
            if (this.m_bIsLayered) 
            {
                // In a layered seam the CoalThick / WkHeight ratio is replaced by a fixed factor
                // chosen from the layer count and the mined layer. For example, 2 layers with
                // layer 1 mined uses 1.054.
                switch(this.m_nLayeredCount)
                {
                    // Two layers: factors 1.054 for layer 1 and 0.496 for layer 2.
                    case 2:  
                        switch(this.m_nMiningPartedLayer)
                        {
                            case 1://上层
                                dblL0 = dblF * dblL1 * dblL3 * 1.054 *( this.m_dblSrcC - this.m_dblLeftGasC);
                                break;
                            case 2://下分层
                                dblL0 = dblF * dblL1 * dblL3 * 0.496 * (this.m_dblSrcC - this.m_dblLeftGasC); ;
                                break;
                            // A MiningPartedLayer outside 1–2 gives a mined-seam term of 0.
                            default:
                                 dblL0 = 0.0;
                                break;
                        }
                        break;
                    // Three layers: factors 1.82, 0.692 and 0.488 for layers 1, 2 and 3.
                    case 3:
                       switch(this.m_nMiningPartedLayer)
                        {
                            case 1://上层
                                dblL0 = dblF * dblL1 * dblL3 * 1.82 * (this.m_dblSrcC - this.m_dblLeftGasC); ;
                                break;
                            case 2://中分层
                                dblL0 = dblF * dblL1 * dblL3 * 0.692 * (this.m_dblSrcC - this.m_dblLeftGasC); ;
                                break;
                            case 3://下分层
                                dblL0 = dblF * dblL1 * dblL3 * 0.488 * (this.m_dblSrcC - this.m_dblLeftGasC); ;
                                break;
                            default:
                                 dblL0 = 0.0;
                                break;
                        }
                        break;
                    // Four layers: factors 1.8, 1.03, 0.70 and 0.47 from top to bottom.
                    case 4:
                        switch (this.m_nMiningPartedLayer)
                        {
                            case  1://上层
                                dblL0 = dblF * dblL1 * dblL3 * 1.8 * (this.m_dblSrcC - this.m_dblLeftGasC);
                                break;
                            case 2://中上层
                                dblL0 = dblF * dblL1 * dblL3 * 1.03 * (this.m_dblSrcC - this.m_dblLeftGasC);
                                break;
                            case 3://中下层
                                dblL0 = dblF * dblL1 * dblL3 * 0.70 * (this.m_dblSrcC - this.m_dblLeftGasC);
                                break;
                            case 4://下层
                                dblL0 = dblF * dblL1 * dblL3 * 0.47 * (this.m_dblSrcC - this.m_dblLeftGasC);
                                break;
                            default:
                                 dblL0 = 0.0;
                                break;
                            
                      }
                        break;
                    // Any LayeredCount other than 2, 3 or 4, including a NULL loaded as 0, gives a
                    // mined-seam term of 0.
                    default :
                        dblL0 = 0.0;
                        break;
                }
             
            }
            else
            {
                // Example: dblF 1.3, MiningRate 0.8 (dblL1 1.25), dblL3 ≈ 1.1134, CoalThick 3 over
                // WkHeight 2.5 (ratio 1.2), and SrcC 8 minus LeftGasC 2 (difference 6). That gives
                // 1.3 × 1.25 × 1.1134 × 1.2 × 6 ≈ 13.027.
                dblL0 = dblF * dblL1 * dblL3 * (this.m_dblCoalThick / this.m_dblWkHeight) * (this.m_dblSrcC - this.m_dblLeftGasC);
            }
            // Each counted neighbour adds (its gas content − desorbed gas) × its thickness /
            // WkHeight × its distance factor. With NearLayerCount 0 this stays 0.
            double dblFracWaterReviseNo = 0.0;

           
            //覆岩受采动影响波及的高度
            if (this.m_dblWkHeight < 4.5)
            {
                // A second coefficient taken from ManageMethod: 60, 45 or 25 for codes 0, 1 and 2.
                // Any other code leaves it 0.
                double dblR = 0.0;//巷采系数
                switch (this.m_nManageMethod)
                {
                    case 0:
                        dblR = 60;
                        break;
                    case 1:
                        dblR = 45;
                        break;
                    case 2:
                        dblR = 25;
                        break;
                }
                double dblM0;
                // For steep seams dblM0 depends on dblR and CoalThick; at 45 degrees or less it
                // depends only on the angle.
                if (this.m_dblCoalSeamObliquity > 45)
                {
                    // CoalSeamObliquity is stored in degrees; Math.Cos reads radians.
                    dblM0 = dblR * this.m_dblCoalThick * (1.2 + System.Math.Cos(this.m_dblCoalSeamObliquity * System.Math.PI / 180));
                }
                else
                {
                    // For example, a 30 degree seam gives 0.4286 × 30 + 45 ≈ 57.858, whatever the
                    // thickness or management code.
                    dblM0 = 0.4286 * this.m_dblCoalSeamObliquity + 45;
                }
                // dblM0Up is the divisor used for neighbours whose Location is not 0.
                double dblM0Up;

                // Computed for every angle. For example, dblR 60, CoalThick 3 and 30 degrees give
                // 180 × (1.2 − 0.8660) ≈ 60.12.
                dblM0Up = dblR * this.m_dblCoalThick * (1.2 - System.Math.Cos(this.m_dblCoalSeamObliquity * System.Math.PI / 180));

                // The six neighbour blocks have the same shape, and NearLayerCount decides how
                // many run. A count of 3 adds neighbours 1–3 only.
                if (this.m_nNearLayerCount > 0)//k=1处理
                {
                    double dblK1;
                    // For example, distance 20 gives K1 = 1 − 20 / 57.858 ≈ 0.654 with Location 0,
                    // or 1 − 20 / 60.12 ≈ 0.667 otherwise. A distance beyond the divisor makes K1,
                    // and with it this neighbour's term, negative.
                    if (this.m_nNearLayer1Location == 0)
                    {
                        dblK1 = 1.0 - this.m_dblDisNearLayer1To / dblM0;
                    }
                    else
                    {
                        dblK1 = 1 - this.m_dblDisNearLayer1To / dblM0Up;
                    }
                    double dblL1_Fz = 0.0;
                    // The exponential formula applies only when both conditions hold. Gas content
                    // 10 or more, or a coal type above 2, sends the neighbour to the
                    // volatile-matter bands instead.
                    if (this.m_dblNearLayer1SrcC < 10 && this.m_nNearLayer1CoalType <= 2)//无瓦斯突出危险
                    {
                        // 10.385 * e^(-7.207 / gas content): gas content 5 gives ≈ 2.457.
                        dblL1_Fz = 10.385 * System.Math.Exp(-7.207 / this.m_dblNearLayer1SrcC);
                    }
                    else//有瓦斯突出危险
                    {
                        // Desorbed gas falls with volatile matter: 7 gives ≈ 7.333, 10 gives 5, 20
                        // gives 2.75. Values below 6 or above 26 get a flat 2.0.
                        if (this.m_dblNearLayer1Vadf >= 6 && this.m_dblNearLayer1Vadf <= 8) dblL1_Fz = -0.6667 * m_dblNearLayer1Vadf + 12.0;
                        else if (this.m_dblNearLayer1Vadf > 8 && this.m_dblNearLayer1Vadf <= 12) dblL1_Fz = -0.5 * this.m_dblNearLayer1Vadf + 10;
                        else if (this.m_dblNearLayer1Vadf > 12 && this.m_dblNearLayer1Vadf <= 18) dblL1_Fz = -0.1667 * this.m_dblNearLayer1Vadf + 6;
                        else if (this.m_dblNearLayer1Vadf > 18 && this.m_dblNearLayer1Vadf <= 26) dblL1_Fz = -0.125 * this.m_dblNearLayer1Vadf + 5.25;
                        else dblL1_Fz = 2.0;
                    }
                    // Example: gas content 5 (desorbed ≈ 2.457), thickness 1, WkHeight 2.5 and K1
                    // ≈ 0.654 give (2.543) × 0.4 × 0.654 ≈ 0.666.
                    dblFracWaterReviseNo += (this.m_dblNearLayer1SrcC - dblL1_Fz) * this.m_dblNearLayer1CoalThick / this.m_dblWkHeight * dblK1;
                    
                }
                // Neighbour 2 follows the same steps as neighbour 1 with its own fields.
                if (this.m_nNearLayerCount > 1)//k=2处理
                {
                    double dblK2;
                    if (this.m_nNearLayer2Location == 0)
                    {
                        dblK2 = 1.0 - this.m_dblDisNearLayer2To / dblM0;
                    }
                    else
                    {
                        dblK2 = 1 - this.m_dblDisNearLayer2To / dblM0Up;
                    }
                    double dblL2_Fz = 0.0;
                    if (this.m_dblNearLayer2SrcC < 10 && this.m_nNearLayer2CoalType <= 2) //无瓦斯突出危险
                    {
                        dblL2_Fz = 10.385 * System.Math.Exp(-7.207 / this.m_dblNearLayer2SrcC);
                    }
                    else//有瓦斯突出危险
                    {
                        if (this.m_dblNearLayer2Vadf >= 6 && this.m_dblNearLayer2Vadf <= 8) dblL2_Fz = -0.6667 * m_dblNearLayer2Vadf + 12.0;
                        else if (this.m_dblNearLayer2Vadf > 8 && this.m_dblNearLayer2Vadf <= 12) dblL2_Fz = -0.5 * this.m_dblNearLayer2Vadf + 10;
                        else if (this.m_dblNearLayer2Vadf > 12 && this.m_dblNearLayer2Vadf <= 18) dblL2_Fz = -0.1667 * this.m_dblNearLayer2Vadf + 6;
                        else if (this.m_dblNearLayer2Vadf > 18 && this.m_dblNearLayer2Vadf <= 26) dblL2_Fz = -0.125 * this.m_dblNearLayer2Vadf + 5.25;
                        else dblL2_Fz = 2.0;
                    }
                    dblFracWaterReviseNo += (this.m_dblNearLayer2SrcC - dblL2_Fz) * this.m_dblNearLayer2CoalThick / this.m_dblWkHeight * dblK2;
                  
                }
                // Neighbour 3 follows the same steps with its own fields.
                if (this.m_nNearLayerCount > 2)//k=3处理
                {
                    double dblK3;
                    if (this.m_nNearLayer3Location == 0)
                    {
                        dblK3 = 1.0 - this.m_dblDisNearLayer3To / dblM0;
                    }
                    else
                    {
                        dblK3 = 1 - this.m_dblDisNearLayer3To / dblM0Up;
                    }
                    double dblL3_Fz = 0.0;
                    if (this.m_dblNearLayer3SrcC < 10 && this.m_nNearLayer3CoalType <= 2)//无瓦斯突出危险
                    {
                        dblL3_Fz = 10.385 * System.Math.Exp(-7.207 / this.m_dblNearLayer3SrcC);
                    }
                    else//有瓦斯突出危险
                    {
                        if (this.m_dblNearLayer3Vadf >= 6 && this.m_dblNearLayer3Vadf <= 8) dblL3_Fz = -0.6667 * m_dblNearLayer3Vadf + 12.0;
                        else if (this.m_dblNearLayer3Vadf > 8 && this.m_dblNearLayer3Vadf <= 12) dblL3_Fz = -0.5 * this.m_dblNearLayer3Vadf + 10;
                        else if (this.m_dblNearLayer3Vadf > 12 && this.m_dblNearLayer3Vadf <= 18) dblL3_Fz = -0.1667 * this.m_dblNearLayer3Vadf + 6;
                        else if (this.m_dblNearLayer3Vadf > 18 && this.m_dblNearLayer3Vadf <= 26) dblL3_Fz = -0.125 * this.m_dblNearLayer3Vadf + 5.25;
                        else dblL3_Fz = 2.0;
                    }
                    dblFracWaterReviseNo += (this.m_dblNearLayer3SrcC - dblL3_Fz) * this.m_dblNearLayer3CoalThick / this.m_dblWkHeight * dblK3;
                   
                }
                // Neighbour 4 follows the same steps with its own fields.
                if (this.m_nNearLayerCount > 3)//k=4处理
                {
                    double dblK4;
                    if (this.m_nNearLayer4Location == 0)
                    {
                        dblK4 = 1.0 - this.m_dblDisNearLayer4To / dblM0;
                    }
                    else
                    {
                        dblK4 = 1 - this.m_dblDisNearLayer4To / dblM0Up;
                    }
                    double dblL4_Fz = 0.0;
                    if (this.m_dblNearLayer4SrcC < 10 && this.m_nNearLayer4CoalType <= 2) //无瓦斯突出危险
                    {
                        dblL4_Fz = 10.385 * System.Math.Exp(-7.207 / this.m_dblNearLayer4SrcC);
                    }
                    else//有瓦斯突出危险
                    {
                        if (this.m_dblNearLayer4Vadf >= 6 && this.m_dblNearLayer4Vadf <= 8) dblL4_Fz = -0.6667 * m_dblNearLayer4Vadf + 12.0;
                        else if (this.m_dblNearLayer4Vadf > 8 && this.m_dblNearLayer4Vadf <= 12) dblL4_Fz = -0.5 * this.m_dblNearLayer4Vadf + 10;
                        else if (this.m_dblNearLayer4Vadf > 12 && this.m_dblNearLayer4Vadf <= 18) dblL4_Fz = -0.1667 * this.m_dblNearLayer4Vadf + 6;
                        else if (this.m_dblNearLayer4Vadf > 18 && this.m_dblNearLayer4Vadf <= 26) dblL4_Fz = -0.125 * this.m_dblNearLayer4Vadf + 5.25;
                        else dblL4_Fz = 2.0;
                    }
                    dblFracWaterReviseNo += (this.m_dblNearLayer4SrcC - dblL4_Fz) * this.m_dblNearLayer4CoalThick / this.m_dblWkHeight * dblK4;
                }
                // Neighbour 5 follows the same steps with its own fields.
                if (this.m_nNearLayerCount > 4)
                {
                    double dblK5;
                    if (this.m_nNearLayer5Location == 0)
                    {
                        dblK5 = 1.0 - this.m_dblDisNearLayer5To / dblM0;
                    }
                    else
                    {
                        dblK5 = 1 - this.m_dblDisNearLayer5To / dblM0Up;
                    }
                    double dblL5_Fz = 0.0;
                    if (this.m_dblNearLayer5SrcC < 10 && this.m_nNearLayer5CoalType <= 2) //无瓦斯突出危险
                    {
                        dblL5_Fz = 10.385 * System.Math.Exp(-7.207 / this.m_dblNearLayer5SrcC);
                    }
                    else//有瓦斯突出危险
                    {
                        if (this.m_dblNearLayer5Vadf >= 6 && this.m_dblNearLayer5Vadf <= 8) dblL5_Fz = -0.6667 * m_dblNearLayer5Vadf + 12.0;
                        else if (this.m_dblNearLayer5Vadf > 8 && this.m_dblNearLayer5Vadf <= 12) dblL5_Fz = -0.5 * this.m_dblNearLayer5Vadf + 10;
                        else if (this.m_dblNearLayer5Vadf > 12 && this.m_dblNearLayer5Vadf <= 18) dblL5_Fz = -0.1667 * this.m_dblNearLayer5Vadf + 6;
                        else if (this.m_dblNearLayer5Vadf > 18 && this.m_dblNearLayer5Vadf <= 26) dblL5_Fz = -0.125 * this.m_dblNearLayer5Vadf + 5.25;
                        else dblL5_Fz = 2.0;
                    }
                    dblFracWaterReviseNo += (this.m_dblNearLayer5SrcC - dblL5_Fz) * this.m_dblNearLayer5CoalThick / this.m_dblWkHeight * dblK5;
                }
                // Neighbour 6 follows the same steps with its own fields. It is the last one, so
                // counts above 6 add nothing more.
                if(this.m_nNearLayerCount > 5)
                {
                    double dblK6;
                    if (this.m_nNearLayer6Location == 0)
                    {
                        dblK6 = 1.0 - this.m_dblDisNearLayer6To / dblM0;
                    }
                    else
                    {
                        dblK6 = 1 - this.m_dblDisNearLayer6To / dblM0Up;
                    }
                    double dblL6_Fz = 0.0;
                    if (this.m_dblNearLayer6SrcC < 10 && this.m_nNearLayer6CoalType <= 2) //无瓦斯突出危险
                    {
                        dblL6_Fz = 10.385 * System.Math.Exp(-7.207 / this.m_dblNearLayer6SrcC);
                    }
                    else//有瓦斯突出危险
                    {
                        if (this.m_dblNearLayer6Vadf >= 6 && this.m_dblNearLayer6Vadf <= 8) dblL6_Fz = -0.6667 * m_dblNearLayer6Vadf + 12.0;
                        else if (this.m_dblNearLayer6Vadf > 8 && this.m_dblNearLayer6Vadf <= 12) dblL6_Fz = -0.5 * this.m_dblNearLayer6Vadf + 10;
                        else if (this.m_dblNearLayer6Vadf > 12 && this.m_dblNearLayer6Vadf <= 18) dblL6_Fz = -0.1667 * this.m_dblNearLayer6Vadf + 6;
                        else if (this.m_dblNearLayer6Vadf > 18 && this.m_dblNearLayer6Vadf <= 26) dblL6_Fz = -0.125 * this.m_dblNearLayer6Vadf + 5.25;
                        else dblL6_Fz = 2.0;
                    }
                    dblFracWaterReviseNo += (this.m_dblNearLayer6SrcC - dblL6_Fz) * this.m_dblNearLayer6CoalThick / this.m_dblWkHeight * dblK6;
                }
            }
            else//垮落带对相邻煤层影响
            {
                // For working heights of 4.5 or more, the distance factor depends on distance,
                // WkHeight and WkLength only. Location, dblR and the seam angle are not used on
                // this path.
                double dblK;
                if (this.m_nNearLayerCount > 0)
                {
                    // Example: distance 20, WkHeight 5 and WkLength 150 give (100 − 1.88 − 11.205)
                    // / 100 ≈ 0.869.
                    dblK = (100 - 0.47 * this.m_dblDisNearLayer1To / this.m_dblWkHeight - 84.04 * this.m_dblDisNearLayer1To / this.m_dblWkLength) / 100.0;
                    double dblL1_Fz = 0.0;
                    if (this.m_dblNearLayer1SrcC< 10 && this.m_nNearLayer1CoalType <= 2)//无瓦斯突出危险
                    {
                        dblL1_Fz = 10.385 * System.Math.Exp(-7.207 / this.m_dblNearLayer1SrcC);
                    }
                    else//有瓦斯突出危险
                    {
                        if (this.m_dblNearLayer1Vadf >= 6 && this.m_dblNearLayer1Vadf <= 8) dblL1_Fz = -0.6667 * m_dblNearLayer1Vadf + 12.0;
                        else if (this.m_dblNearLayer1Vadf > 8 && this.m_dblNearLayer1Vadf <= 12) dblL1_Fz = -0.5 * this.m_dblNearLayer1Vadf + 10;
                        else if (this.m_dblNearLayer1Vadf > 12 && this.m_dblNearLayer1Vadf <= 18) dblL1_Fz = -0.1667 * this.m_dblNearLayer1Vadf + 6;
                        else if (this.m_dblNearLayer1Vadf > 18 && this.m_dblNearLayer1Vadf <= 26) dblL1_Fz = -0.125 * this.m_dblNearLayer1Vadf + 5.25;
                        else dblL1_Fz = 2.0;
                    }
                    dblFracWaterReviseNo += (this.m_dblNearLayer1SrcC - dblL1_Fz) * this.m_dblNearLayer1CoalThick / this.m_dblWkHeight * dblK;
                }
                // Neighbours 2–6 repeat the same calculation, each gated by NearLayerCount as
                // before.
                if (this.m_nNearLayerCount > 1)
                {
                    dblK = (100 - 0.47 * this.m_dblDisNearLayer2To / this.m_dblWkHeight - 84.04 * this.m_dblDisNearLayer2To / this.m_dblWkLength) / 100.0;
                    double dblL2_Fz = 0.0;
                    if (this.m_dblNearLayer2SrcC < 10 && this.m_nNearLayer2CoalType <= 2) //无瓦斯突出危险
                    {
                        dblL2_Fz = 10.385 * System.Math.Exp(-7.207 / this.m_dblNearLayer2SrcC);
                    }
                    else//有瓦斯突出危险
                    {
                        if (this.m_dblNearLayer2Vadf >= 6 && this.m_dblNearLayer2Vadf <= 8) dblL2_Fz = -0.6667 * m_dblNearLayer2Vadf + 12.0;
                        else if (this.m_dblNearLayer2Vadf > 8 && this.m_dblNearLayer2Vadf <= 12) dblL2_Fz = -0.5 * this.m_dblNearLayer2Vadf + 10;
                        else if (this.m_dblNearLayer2Vadf > 12 && this.m_dblNearLayer2Vadf <= 18) dblL2_Fz = -0.1667 * this.m_dblNearLayer2Vadf + 6;
                        else if (this.m_dblNearLayer2Vadf > 18 && this.m_dblNearLayer2Vadf <= 26) dblL2_Fz = -0.125 * this.m_dblNearLayer2Vadf + 5.25;
                        else dblL2_Fz = 2.0;
                    }
                    dblFracWaterReviseNo += (this.m_dblNearLayer2SrcC - dblL2_Fz) * this.m_dblNearLayer2CoalThick / this.m_dblWkHeight * dblK;
                }
                // Neighbour 3's factor reuses the shared dblK variable, which is overwritten for
                // each neighbour.
                if (this.m_nNearLayerCount > 2)
                {
                    dblK = (100 - 0.47 * this.m_dblDisNearLayer3To / this.m_dblWkHeight - 84.04 * this.m_dblDisNearLayer3To / this.m_dblWkLength) / 100.0;
                    double dblL3_Fz = 0.0;
                    if (this.m_dblNearLayer3SrcC < 10 && this.m_nNearLayer3CoalType <= 2) //无瓦斯突出危险
                    {
                        dblL3_Fz = 10.385 * System.Math.Exp(-7.207 / this.m_dblNearLayer3SrcC);
                    }
                    else//有瓦斯突出危险
                    {
                        if (this.m_dblNearLayer3Vadf >= 6 && this.m_dblNearLayer3Vadf <= 8) dblL3_Fz = -0.6667 * m_dblNearLayer3Vadf + 12.0;
                        else if (this.m_dblNearLayer3Vadf > 8 && this.m_dblNearLayer3Vadf <= 12) dblL3_Fz = -0.5 * this.m_dblNearLayer3Vadf + 10;
                        else if (this.m_dblNearLayer3Vadf > 12 && this.m_dblNearLayer3Vadf <= 18) dblL3_Fz = -0.1667 * this.m_dblNearLayer3Vadf + 6;
                        else if (this.m_dblNearLayer3Vadf > 18 && this.m_dblNearLayer3Vadf <= 26) dblL3_Fz = -0.125 * this.m_dblNearLayer3Vadf + 5.25;
                        else dblL3_Fz = 2.0;
                    }
                    dblFracWaterReviseNo += (this.m_dblNearLayer3SrcC - dblL3_Fz) * this.m_dblNearLayer3CoalThick / this.m_dblWkHeight * dblK;
                }
                // Neighbour 4 repeats the same distance formula with its own fields.
                if (this.m_nNearLayerCount > 3)
                {
                    dblK = (100 - 0.47 * this.m_dblDisNearLayer4To / this.m_dblWkHeight - 84.04 * this.m_dblDisNearLayer4To / this.m_dblWkLength) / 100.0;
                    double dblL4_Fz = 0.0;
                    if (this.m_dblNearLayer4SrcC < 10 && this.m_nNearLayer4CoalType <= 2) //无瓦斯突出危险
                    {
                        dblL4_Fz = 10.385 * System.Math.Exp(-7.207 / this.m_dblNearLayer4SrcC);
                    }
                    else//有瓦斯突出危险
                    {
                        if (this.m_dblNearLayer4Vadf >= 6 && this.m_dblNearLayer4Vadf <= 8) dblL4_Fz = -0.6667 * m_dblNearLayer4Vadf + 12.0;
                        else if (this.m_dblNearLayer4Vadf > 8 && this.m_dblNearLayer4Vadf <= 12) dblL4_Fz = -0.5 * this.m_dblNearLayer4Vadf + 10;
                        else if (this.m_dblNearLayer4Vadf > 12 && this.m_dblNearLayer4Vadf <= 18) dblL4_Fz = -0.1667 * this.m_dblNearLayer4Vadf + 6;
                        else if (this.m_dblNearLayer4Vadf > 18 && this.m_dblNearLayer4Vadf <= 26) dblL4_Fz = -0.125 * this.m_dblNearLayer4Vadf + 5.25;
                        else dblL4_Fz = 2.0;
                    }
                    dblFracWaterReviseNo += (this.m_dblNearLayer4SrcC - dblL4_Fz) * this.m_dblNearLayer4CoalThick / this.m_dblWkHeight * dblK;
                }
                // Neighbour 5 repeats the same distance formula with its own fields.
                if (this.m_nNearLayerCount > 4)
                {
                    dblK = (100 - 0.47 * this.m_dblDisNearLayer5To / this.m_dblWkHeight - 84.04 * this.m_dblDisNearLayer5To / this.m_dblWkLength) / 100.0;
                    double dblL5_Fz = 0.0;
                    if (this.m_dblNearLayer5SrcC < 10 && this.m_nNearLayer5CoalType <= 2) //无瓦斯突出危险
                    {
                        dblL5_Fz = 10.385 * System.Math.Exp(-7.207 / this.m_dblNearLayer5SrcC);
                    }
                    else//有瓦斯突出危险
                    {
                        if (this.m_dblNearLayer5Vadf >= 6 && this.m_dblNearLayer5Vadf <= 8) dblL5_Fz = -0.6667 * m_dblNearLayer5Vadf + 12.0;
                        else if (this.m_dblNearLayer5Vadf > 8 && this.m_dblNearLayer5Vadf <= 12) dblL5_Fz = -0.5 * this.m_dblNearLayer5Vadf + 10;
                        else if (this.m_dblNearLayer5Vadf > 12 && this.m_dblNearLayer5Vadf <= 18) dblL5_Fz = -0.1667 * this.m_dblNearLayer5Vadf + 6;
                        else if (this.m_dblNearLayer5Vadf > 18 && this.m_dblNearLayer5Vadf <= 26) dblL5_Fz = -0.125 * this.m_dblNearLayer5Vadf + 5.25;
                        else dblL5_Fz = 2.0;
                    }
                    dblFracWaterReviseNo += (this.m_dblNearLayer5SrcC - dblL5_Fz) * this.m_dblNearLayer5CoalThick / this.m_dblWkHeight * dblK;
                }
                // Neighbour 6 repeats the same distance formula with its own fields.
                if (this.m_nNearLayerCount > 5)
                {
                    dblK = (100 - 0.47 * this.m_dblDisNearLayer6To / this.m_dblWkHeight - 84.04 * this.m_dblDisNearLayer6To / this.m_dblWkLength) / 100.0;
                    double dblL6_Fz = 0.0;
                    if (this.m_dblNearLayer6SrcC < 10 && this.m_nNearLayer6CoalType <= 2) //无瓦斯突出危险
                    {
                        dblL6_Fz = 10.385 * System.Math.Exp(-7.207 / this.m_dblNearLayer6SrcC);
                    }
                    else//有瓦斯突出危险
                    {
                        if (this.m_dblNearLayer6Vadf >= 6 && this.m_dblNearLayer6Vadf <= 8) dblL6_Fz = -0.6667 * m_dblNearLayer6Vadf + 12.0;
                        else if (this.m_dblNearLayer6Vadf > 8 && this.m_dblNearLayer6Vadf <= 12) dblL6_Fz = -0.5 * this.m_dblNearLayer6Vadf + 10;
                        else if (this.m_dblNearLayer6Vadf > 12 && this.m_dblNearLayer6Vadf <= 18) dblL6_Fz = -0.1667 * this.m_dblNearLayer6Vadf + 6;
                        else if (this.m_dblNearLayer6Vadf > 18 && this.m_dblNearLayer6Vadf <= 26) dblL6_Fz = -0.125 * this.m_dblNearLayer6Vadf + 5.25;
                        else dblL6_Fz = 2.0;
                    }
                    dblFracWaterReviseNo += (this.m_dblNearLayer6SrcC - dblL6_Fz) * this.m_dblNearLayer6CoalThick / this.m_dblWkHeight * dblK;
                }
            }
            // The neighbour sum becomes the correction added to the mined-seam term.
            dblWaterReviseNo = dblFracWaterReviseNo;
            // The stored value is mined-seam term plus neighbour correction, for example 13.027 +
            // 0.666 = 13.693.
            this.m_dblQRelatively = dblL0 + dblWaterReviseNo;
            // Round-trips through a "0.00" string to keep two decimals, so 13.693 is stored as
            // 13.69. The formatting and parsing both use the current culture.
            this.m_dblQRelatively = Convert.ToDouble(m_dblQRelatively.ToString("0.00"));
            // The caller gets the unrounded sum, which can differ from QRelatively in the third
            // decimal and beyond.
            return  dblWaterReviseNo+ dblL0;
        }
        #endregion
        #region "属 性"
        /// <summary>
        /// 采掘工作面名称
        /// </summary>
        public string WorkFaceName
        {
            // Saved through a parameter, so any characters are allowed; a null value is written as
            // "".
            get
            {
                return this.m_strWorkFaceName;
            }
            set
            {
                this.m_strWorkFaceName = value;
            }
        }
       /// <summary>
       /// 开采本次瓦斯评价的瓦斯区片1;2.....
       /// </summary>
        public int ToMiningZone
        {
            // Carried with the row only.
            get
            {
                return this.m_nToMiningZone;
            }
            set
            {
                this.m_nToMiningZone = value;
            }
        }
        /// <summary>
        /// 是否分层煤层
        /// </summary>
        public bool IsLayered
        {
            // Switching it changes which mined-seam formula CalQRelatively uses; see LayeredCount
            // and MiningPartedLayer.
            get
            {
                return this.m_bIsLayered;
            }
            set
            {
                this.m_bIsLayered = value;
            }
        }
        /// <summary>
        /// 分层煤层分层数
        /// </summary>
        public int LayeredCount
        {
            // Only 2, 3 and 4 produce a nonzero mined-seam term when IsLayered is true.
            get
            {
                return this.m_nLayeredCount;
            }
            set
            {
                this.m_nLayeredCount = value;
            }
            
        }
        /// <summary>
        /// 被强煤层分层号 1表示第一分层 2表示第二分层  3表示第三分层
        /// </summary>
        public int MiningPartedLayer
        {
            // Should lie in 1 to LayeredCount; any other value gives a mined-seam term of 0.
            get
            {
                return this.m_nMiningPartedLayer;
            }
            set
            {
                this.m_nMiningPartedLayer = value;
            }
        }
        /// <summary>
        /// 被采煤层厚度
        /// </summary>
        public double CoalThick
        {
            // Affects the result only for non-layered seams, or through dblM0 and dblM0Up when
            // WkHeight is below 4.5.
            get
            {
                return this.m_dblCoalThick;
            }
            set
            {
                this.m_dblCoalThick = value;
            }
        }
        /// <summary>
        /// 埋深
        /// </summary>
        public double Depth
        {
            // Stored only.
            get
            {
                return this.m_dblDepth;
              
            }
            set
            {
                this.m_dblDepth = value;
            }
        }
        /// <summary>
        /// 开采方式0-下行开采1-上行开采
        /// </summary>
        public int MiningMethod
        {
            // 0 takes the downward deformation formulas; any other value takes the upward one.
            get
            {
                return this.m_nMiningMethod;
            }
            set
            {
                this.m_nMiningMethod = value;
            }
        }
        /// <summary>
        /// 是否已经开采
        /// </summary>
        public bool IsUpperNearWkMininged
        {
            // Read only on the downward path, where true fixes the deformation factor at 1.
            get
            {
                return this.m_bIsUpperNearWkMininged;
            }
            set
            {
                this.m_bIsUpperNearWkMininged = value;
            }
        }
        /// <summary>
        /// 主采煤层采出率
        /// </summary>
        public double MiningRate
        {
            // Used as a divisor in CalQRelatively and must be nonzero.
            get
            {
                return this.m_dblMiningRate;
            }
            set
            {
                this.m_dblMiningRate = value;
            }
        }
        /// <summary>
        /// 平均日产量
        /// </summary>
        public double AvgDayOutput
        {
            // Stored only.
            get
            {
                return this.m_dblAvgDayOutput;
            }
            set
            {
                this.m_dblAvgDayOutput = value;
            }
        }
        /// <summary>
        /// 掘进巷道宽度
        /// </summary>
        public double TunnWidth
        {
            // Affects the result only on the downward, not-yet-mined path.
            get
            {
                return this.m_dblTunnWidth;
            }
            set
            {
                this.m_dblTunnWidth = value;
            }
        }
        /// <summary>
        /// 放顶煤煤层类型
        /// </summary>
        public int CoalType
        {
            // Values 0–7 choose an exposure formula; others disable the exposure effect.
            get
            {
                return this.m_nCoalType;
            }
            set
            {
                this.m_nCoalType = value;
            }
        }
        /// <summary>
        /// "开采煤层暴露时间,从开切眼形成至开采完毕时间的天数"也就是回采时间
        /// </summary>
        public int CoalUncoverDays
        {
            // Exposure days that drive dblM1.
            get
            {
                return this.m_nCoalUncoverDays;
            }
            set
            {
                this.m_nCoalUncoverDays = value;
            }
        }
        /// <summary>
        /// " 回采方式类型"
        /// </summary>
        public int ManageMethod
        {
            // Codes 0–2 set both dblF and dblR; other codes use dblF 1.1 and dblR 0.
            get
            {
                return this.m_nManageMethod;
            }
            set
            {
                this.m_nManageMethod = value;
            }
        }
        /// <summary>
        /// "开采煤层瓦斯含量"
        /// </summary>
        public double SrcC
        {
            // Raising SrcC or lowering LeftGasC raises the mined-seam term in proportion.
            get
            {
                return this.m_dblSrcC;
            }
            set
            {
                this.m_dblSrcC = value;
            }
        }
        /// <summary>
        /// "开采煤层残余瓦斯含量"
        /// </summary>
        public double LeftGasC
        {
            // Subtracted from SrcC before every mined-seam factor is applied.
            get
            {
                return this.m_dblLeftGasC;
            }
            set
            {
                this.m_dblLeftGasC = value;
            }
        }
        /// <summary>
        /// "被采煤层采高"
        /// </summary>
        public double WkHeight
        {
            // Values below 4.5 switch the neighbour model. Used as a divisor, so it must be
            // nonzero whenever a neighbour is counted or the seam is not layered.
            get
            {
                return this.m_dblWkHeight;
            }
            set
            {
                this.m_dblWkHeight = value;
            }
        }
        /// <summary>
        /// "被采煤层长度"
        /// </summary>
        public double WkLength
        {
            // Also a divisor in the upward deformation factor and in the height ≥ 4.5 distance
            // factor.
            get
            {
                return this.m_dblWkLength;
            }
            set
            {
                this.m_dblWkLength = value;
            }
        }
        /// <summary>
        /// 垮落带岩石类型
        /// </summary>
        public int FallCoalType
        {
            // Stored only.
            get
            {
                return this.m_nFallCoalType;
            }
            set
            {
                this.m_nFallCoalType = value;
            }
        }
        /// <summary>
        /// "被采煤层倾角"
        /// </summary>
        public double CoalSeamObliquity
        {
            // In degrees; the 45 degree threshold picks the dblM0 formula.
            get
            {
                return this.m_dblCoalSeamObliquity;
            }
            set
            {
                this.m_dblCoalSeamObliquity = value;
            }
        }
       /// <summary>
       /// 工作面中点X坐标
       /// </summary>
        public double PosX
        {
            // Carried with the row only, like PosY.
            get
            {
                return m_dblPosX;
            }
            set
            {
                this.m_dblPosX = value;
            }
        }
        /// <summary>
        /// 工作面中点Y坐标
        /// </summary>
        public double PosY
        {
            // Carried with the row only.
            get
            {
                return m_dblPosY;
            }
            set
            {
                this.m_dblPosY = value;
            }
        }
        /// <summary>
        /// 相邻层个数
        /// </summary>
        public int NearLayerCount
        {
            // 0 or less adds no neighbour term; each step up to 6 adds one more neighbour.
            get
            {
                return this.m_nNearLayerCount;
            }
            set
            {
                this.m_nNearLayerCount = value;
            }
        }
        /// <summary>
        /// 相邻层1位置关系
        /// </summary>
        public int NearLayer1Location
        {
            // 0 selects dblM0, any other value dblM0Up, only when WkHeight is below 4.5.
            get
            {
                return this.m_nNearLayer1Location;
            }
            set
            {
                this.m_nNearLayer1Location = value;
            }
        }
        /// <summary>
        /// 相邻层1与被采煤层层间距大小
        /// </summary>
        public double DisNearLayer1To
        {
            // Larger distances lower this neighbour's weight in both models.
            get
            {
                return this.m_dblDisNearLayer1To;
            }
            set
            {
                this.m_dblDisNearLayer1To = value;
            }
        }
        /// <summary>
        /// 相邻层1层煤厚
        /// </summary>
        public double NearLayer1CoalThick
        {
            // Scales neighbour 1's term after division by WkHeight.
            get
            {
                return this.m_dblNearLayer1CoalThick;
            }
            set
            {
                this.m_dblNearLayer1CoalThick = value;
            }
        }
        /// <summary>
        /// 相邻层1层瓦斯含量
        /// </summary>
        public double NearLayer1SrcC
        {
            // Must be nonzero on the exponential path, where it is the divisor in the exponent.
            get
            {
                return this.m_dblNearLayer1SrcC;
            }
            set
            {
                this.m_dblNearLayer1SrcC = value;
            }
        }
        /// <summary>
        /// 相邻层1层挥发分
        /// </summary>
        public double NearLayer1Vadf
        {
            // Matters only when neighbour 1 is outburst-prone.
            get
            {
                return this.m_dblNearLayer1Vadf;
            }
            set
            {
                this.m_dblNearLayer1Vadf = value;
            }
        }
        /// <summary>
        /// 相邻层1煤层 类型
        /// </summary>
        public int NearLayer1CoalType
        {
            // 0–2, together with gas content below 10, keeps neighbour 1 on the exponential path.
            get
            {
                return this.m_nNearLayer1CoalType;
            }
            set
            {
                this.m_nNearLayer1CoalType = value;
            }
        }
        /// <summary>
        /// 相邻层2位置关系
        /// </summary>
        public int NearLayer2Location
        {
            // Neighbour 2's properties mirror neighbour 1's and matter only when NearLayerCount is
            // at least 2.
            get
            {
                return this.m_nNearLayer2Location;
            }
            set
            {
                this.m_nNearLayer2Location = value;
            }
        }
        /// <summary>
        /// 相邻层2与被采煤层层间距大小
        /// </summary>
        public double DisNearLayer2To
        {
            get
            {
                return this.m_dblDisNearLayer2To;
            }
            set
            {
                this.m_dblDisNearLayer2To = value;
            }
        }
        /// <summary>
        /// 相邻层2层煤厚
        /// </summary>
        public double NearLayer2CoalThick
        {
            get
            {
                return this.m_dblNearLayer2CoalThick;
            }
            set
            {
                this.m_dblNearLayer2CoalThick = value;
            }
        }
        /// <summary>
        /// 相邻层2层瓦斯含量
        /// </summary>
        public double NearLayer2SrcC
        {
            get
            {
                return this.m_dblNearLayer2SrcC;
            }
            set
            {
                this.m_dblNearLayer2SrcC = value;
            }
        }
        /// <summary>
        /// 相邻层2层挥发分
        /// </summary>
        public double NearLayer2Vadf
        {
            get
            {
                return this.m_dblNearLayer2Vadf;
            }
            set
            {
                this.m_dblNearLayer2Vadf = value;
            }
        }
        /// <summary>
        /// 相邻层2煤层 类型
        /// </summary>
        public int NearLayer2CoalType
        {
            get
            {
                return this.m_nNearLayer2CoalType;
            }
            set
            {
                this.m_nNearLayer2CoalType = value;
            }
        }
        /// <summary>
        /// 相邻层3位置关系
        /// </summary>
        public int NearLayer3Location
        {
            // Neighbour 3's properties matter only when NearLayerCount is at least 3.
            get
            {
                return this.m_nNearLayer3Location;
            }
            set
            {
                this.m_nNearLayer3Location = value;
            }
        }
        /// <summary>
        /// 相邻层3与被采煤层层间距大小
        /// </summary>
        public double DisNearLayer3To
        {
            get
            {
                return this.m_dblDisNearLayer3To;
            }
            set
            {
                this.m_dblDisNearLayer3To = value;
            }
        }
        /// <summary>
        /// 相邻层3层煤厚
        /// </summary>
        public double NearLayer3CoalThick
        {
            get
            {
                return this.m_dblNearLayer3CoalThick;
            }
            set
            {
                this.m_dblNearLayer3CoalThick = value;
            }
        }
        /// <summary>
        /// 相邻层3层瓦斯含量
        /// </summary>
        public double NearLayer3SrcC
        {
            get
            {
                return this.m_dblNearLayer3SrcC;
            }
            set
            {
                this.m_dblNearLayer3SrcC = value;
            }
        }
        /// <summary>
        /// 相邻层3层挥发分
        /// </summary>
        public double NearLayer3Vadf
        {
            get
            {
                return this.m_dblNearLayer3Vadf;
            }
            set
            {
                this.m_dblNearLayer3Vadf = value;
            }
        }
        /// <summary>
        /// 相邻层3煤层 类型
        /// </summary>
        public int NearLayer3CoalType
        {
            get
            {
                return this.m_nNearLayer3CoalType;
            }
            set
            {
                this.m_nNearLayer3CoalType = value;
            }
        }


        /// <summary>
        /// 相邻层4位置关系
        /// </summary>
        public int NearLayer4Location
        {
            // Neighbour 4's properties matter only when NearLayerCount is at least 4.
            get
            {
                return this.m_nNearLayer4Location;
            }
            set
            {
                this.m_nNearLayer4Location = value;
            }
        }
        /// <summary>
        /// 相邻层4与被采煤层层间距大小
        /// </summary>
        public double DisNearLayer4To
        {
            get
            {
                return this.m_dblDisNearLayer4To;
            }
            set
            {
                this.m_dblDisNearLayer4To = value;
            }
        }
        /// <summary>
        /// 相邻层4层煤厚
        /// </summary>
        public double NearLayer4CoalThick
        {
            get
            {
                return this.m_dblNearLayer4CoalThick;
            }
            set
            {
                this.m_dblNearLayer4CoalThick = value;
            }
        }
        /// <summary>
        /// 相邻层4层瓦斯含量
        /// </summary>
        public double NearLayer4SrcC
        {
            get
            {
                return this.m_dblNearLayer4SrcC;
            }
            set
            {
                this.m_dblNearLayer4SrcC = value;
            }
        }
        /// <summary>
        /// 相邻层4层挥发分
        /// </summary>
        public double NearLayer4Vadf
        {
            get
            {
                return this.m_dblNearLayer4Vadf;
            }
            set
            {
                this.m_dblNearLayer4Vadf = value;
            }
        }
        /// <summary>
        /// 相邻层4煤层 类型
        /// </summary>
        public int NearLayer4CoalType
        {
            get
            {
                return this.m_nNearLayer4CoalType;
            }
            set
            {
                this.m_nNearLayer4CoalType = value;
            }
        }


        

        /// <summary>
        /// 相邻层5位置关系
        /// </summary>
        public int NearLayer5Location
        {
            // Neighbour 5's properties matter only when NearLayerCount is at least 5.
            get
            {
                return this.m_nNearLayer5Location;
            }
            set
            {
                this.m_nNearLayer5Location = value;
            }
        }
        /// <summary>
        /// 相邻层5与被采煤层层间距大小
        /// </summary>
        public double DisNearLayer5To
        {
            get
            {
                return this.m_dblDisNearLayer5To;
            }
            set
            {
                this.m_dblDisNearLayer5To = value;
            }
        }
        /// <summary>
        /// 相邻层5层煤厚
        /// </summary>
        public double NearLayer5CoalThick
        {
            get
            {
                return this.m_dblNearLayer5CoalThick;
            }
            set
            {
                this.m_dblNearLayer5CoalThick = value;
            }
        }
        /// <summary>
        /// 相邻层5层瓦斯含量
        /// </summary>
        public double NearLayer5SrcC
        {
            get
            {
                return this.m_dblNearLayer5SrcC;
            }
            set
            {
                this.m_dblNearLayer5SrcC = value;
            }
        }
        /// <summary>
        /// 相邻层5层挥发分
        /// </summary>
        public double NearLayer5Vadf
        {
            get
            {
                return this.m_dblNearLayer5Vadf;
            }
            set
            {
                this.m_dblNearLayer5Vadf = value;
            }
        }
        /// <summary>
        /// 相邻层5煤层 类型
        /// </summary>
        public int NearLayer5CoalType
        {
            get
            {
                return this.m_nNearLayer5CoalType;
            }
            set
            {
                this.m_nNearLayer5CoalType = value;
            }
        }
        /// <summary>
        /// 相邻层6位置关系
        /// </summary>
        public int NearLayer6Location
        {
            // Neighbour 6's properties matter only when NearLayerCount is at least 6.
            get
            {
                return this.m_nNearLayer6Location;
            }
            set
            {
                this.m_nNearLayer6Location = value;
            }
        }
        /// <summary>
        /// 相邻层6与被采煤层层间距大小
        /// </summary>
        public double DisNearLayer6To
        {
            get
            {
                return this.m_dblDisNearLayer6To;
            }
            set
            {
                this.m_dblDisNearLayer6To = value;
            }
        }
        /// <summary>
        /// 相邻层6层煤厚
        /// </summary>
        public double NearLayer6CoalThick
        {
            get
            {
                return this.m_dblNearLayer6CoalThick;
            }
            set
            {
                this.m_dblNearLayer6CoalThick = value;
            }
        }
        /// <summary>
        /// 相邻层6层瓦斯含量
        /// </summary>
        public double NearLayer6SrcC
        {
            get
            {
                return this.m_dblNearLayer6SrcC;
            }
            set
            {
                this.m_dblNearLayer6SrcC = value;
            }
        }
        /// <summary>
        /// 相邻层6层挥发分
        /// </summary>
        public double NearLayer6Vadf
        {
            get
            {
                return this.m_dblNearLayer6Vadf;
            }
            set
            {
                this.m_dblNearLayer6Vadf = value;
            }
        }
        /// <summary>
        /// 相邻层6煤层 类型
        /// </summary>
        public int NearLayer6CoalType
        {
            get
            {
                return this.m_nNearLayer6CoalType;
            }
            set
            {
                this.m_nNearLayer6CoalType = value;
            }
        }
        /// <summary>
        /// Setting it true on a loaded object makes the next SaveToDB insert another row and
        /// replace the key with the new one. Setting it false on an unsaved object makes the save
        /// update CoalFaceCode -1.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return this.m_bIsNew;
            }
            set
            {
                this.m_bIsNew = value;
            }
        }
        /// <summary>
        /// 相对瓦斯涌出量
        /// </summary>
        public double QRelatively
        {
            // CalQRelatively sets it rounded to two decimals, but a direct assignment is kept as
            // given. SaveToDB writes whatever value it holds.
            get
            {
                return this.m_dblQRelatively;
            }
            set
            {
                this.m_dblQRelatively = value;
            }
        }
        #endregion
    }
}
