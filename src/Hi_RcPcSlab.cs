/*
 * Holds one precast slab definition. LoadRcPcSlab copies every field that ReadPrecastSlabDef fills
 * into private fields through an object initializer, and each property reads and writes one field.
 * No value is checked or converted here beyond widening, so the null-column defaults chosen by the
 * reader arrive unchanged.
 */
using RevitGeo;

namespace RevitData
{
    public class Hi_RcPcSlab
    {
        /// <summary>
        /// Field names mirror the PrecastSlabDef fields without their type prefixes; for example,
        /// nMarkLen becomes m_MarkLen and strBarX becomes m_BarX.
        /// </summary>
        int m_ID;
        int m_FlrNo;
        int m_IsDoublt;
        string m_strName;
        string m_strJFName;
        int m_MarkLen;
        int m_RealLen;
        int m_RealWeight;
        int m_BanOff;
        int m_JFWidth;
        int m_PcThick;
        int m_StThick;
        string m_BarX;
        string m_BarY;
        /// <summary>
        /// These eight values come from optional columns. When a column was null, the reader
        /// substituted a fixed default, such as 80 for hangjiah and 300 for HjjDis.
        /// </summary>
        double m_hangjiah;
        double m_HjjDis;
        double m_HjjDis0;
        double m_dSteelDiaWeb;
        double m_dSteelDiaUpChord;
        double m_dSteelDiaBotChord;
        /// <summary>
        /// The two level fields are read as integers but stored as double, so a value of 6 comes
        /// back as 6.0.
        /// </summary>
        double m_nSteelWebLevel;
        double m_nSteelChordLevel;
        /// <summary>
        /// Each call returns a new instance. Float values from the row widen to double, so 0.1f
        /// becomes about 0.100000001.
        /// </summary>
        public static Hi_RcPcSlab LoadRcPcSlab(PrecastSlabDef psDef)
        {
            return new Hi_RcPcSlab()
            {
                m_ID = psDef.ID,
                m_FlrNo = psDef.FlrNo,
                m_IsDoublt = psDef.bIsDoublt,
                m_strName = psDef.strName,
                m_strJFName = psDef.strJFName,
                m_MarkLen = psDef.nMarkLen,
                m_RealLen = psDef.nRealLen,
                m_RealWeight = psDef.nRealWeight,
                m_BanOff = psDef.nBanOff,
                m_JFWidth = psDef.nJFWidth,
                m_PcThick = psDef.nPcThick,
                m_StThick = psDef.nStThick,
                m_BarX = psDef.strBarX,
                m_BarY = psDef.strBarY,
                m_hangjiah = psDef.hangjiah,
                m_HjjDis = psDef.HjjDis,
                m_HjjDis0 = psDef.HjjDis0,
                m_dSteelDiaWeb = psDef.dSteelDiaWeb,
                m_dSteelDiaUpChord = psDef.dSteelDiaUpChord,
                m_dSteelDiaBotChord = psDef.dSteelDiaBotChord,
                m_nSteelWebLevel = psDef.nSteelWebLevel,
                m_nSteelChordLevel = psDef.nSteelChordLevel
            };
        }
        #region
        public int ID
        {
            set { m_ID = value; }
            get { return m_ID; }
        }
        public int FlrNo
        {
            set { m_FlrNo = value; }
            get { return m_FlrNo; }
        }
        /// <summary>
        /// IsDoublt keeps the raw integer read from bIsDoublt; nothing here limits it to 0 or 1.
        /// </summary>
        public int IsDoublt
        {
            set { m_IsDoublt = value; }
            get { return m_IsDoublt; }
        }
        public string strName
        {
            set { m_strName = value; }
            get { return m_strName; }
        }
        public string strJFName
        {
            set { m_strJFName = value; }
            get { return m_strJFName; }
        }
        public int MarkLen
        {
            set { m_MarkLen = value; }
            get { return m_MarkLen; }
        }
        public int RealLen
        {
            set { m_RealLen = value; }
            get { return m_RealLen; }
        }
        public int RealWeight
        {
            set { m_RealWeight = value; }
            get { return m_RealWeight; }
        }
        public int BanOff
        {
            set { m_BanOff = value; }
            get { return m_BanOff; }
        }
        public int JFWidth
        {
            set { m_JFWidth = value; }
            get { return m_JFWidth; }
        }
        public int PcThick
        {
            set { m_PcThick = value; }
            get { return m_PcThick; }
        }
        public int StThick
        {
            set { m_StThick = value; }
            get { return m_StThick; }
        }
        /// <summary>
        /// BarX and BarY keep the bar text from strBarX and strBarY as read; this class does no
        /// parsing.
        /// </summary>
        public string BarX
        {
            set { m_BarX = value; }
            get { return m_BarX; }
        }
        public string BarY
        {
            set { m_BarY = value; }
            get { return m_BarY; }
        }
        public double hangjiah
        {
            set { m_hangjiah = value; }
            get { return m_hangjiah; }
        }
        public double HjjDis
        {
            set { m_HjjDis = value; }
            get { return m_HjjDis; }
        }
        public double HjjDis0
        {
            set { m_HjjDis0 = value; }
            get { return m_HjjDis0; }
        }
        public double dSteelDiaWeb
        {
            set { m_dSteelDiaWeb = value; }
            get { return m_dSteelDiaWeb; }
        }
        public double dSteelDiaUpChord
        {
            set { m_dSteelDiaUpChord = value; }
            get { return m_dSteelDiaUpChord; }
        }
        public double dSteelDiaBotChord
        {
            set { m_dSteelDiaBotChord = value; }
            get { return m_dSteelDiaBotChord; }
        }
        public double nSteelWebLevel
        {
            set { m_nSteelWebLevel = value; }
            get { return m_nSteelWebLevel; }
        }
        public double nSteelChordLevel
        {
            set { m_nSteelChordLevel = value; }
            get { return m_nSteelChordLevel; }
        }
        #endregion
    }
}
