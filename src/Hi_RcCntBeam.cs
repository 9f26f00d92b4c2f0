/*
 * Loads one beam group on a floor from the RevitMiddle.Hi_DtlRcCntBeam layer and the dtlData floor
 * data, and builds a Hi_CntBeam for each member ID. ReLoad selects the group and reads its
 * description label. From that it takes the text before the first digit, then reads an optional
 * ID-to-name map from the text file at the static path. It caches all label texts and finally
 * loads the members, which may rename the group. m_FlrNo is stored one above the floor index and
 * reduced by one for each middle-layer call.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace RevitData
{
    public class Hi_RcCntBeam
    {
        int m_FlrNo;
        /// <summary>
        /// Shared by all instances and set through SetPath; when it is null or names no file, the
        /// name map stays empty.
        /// </summary>
        static String m_path;
        int m_Index;
        String m_Name;
        String m_DescName;
        List<int> m_CntBeamIDs;
        String[] m_LabelMass;


        /// <summary>
        /// Member beams keyed by ID, cleared and refilled on each ReLoad.
        /// </summary>
        Dictionary<int, Hi_CntBeam> m_dCntBeam = new Dictionary<int, Hi_CntBeam>();

        public static Hi_RcCntBeam LoadRcCntBeam( int nFlrIdx, int nIdx )
        {
            Hi_RcCntBeam rst = new Hi_RcCntBeam();
            rst.m_Index = nIdx;
            // Floor index plus one: nFlrIdx 0 gives m_FlrNo 1, and ReLoad passes 0 back to the
            // middle layer.
            rst.m_FlrNo = nFlrIdx + 1;
            rst.ReLoad();
            
            return rst;
        }
        
        public void ReLoad()
        {
            // Selects the floor and then the group by index before the name getter runs; SetMass
            // repeats the same two calls.
            RevitMiddle.Hi_DtlRcCntBeam.RcCntBeamNum( m_FlrNo - 1 );
            RevitMiddle.Hi_DtlRcCntBeam.LoadRcCntBeam( m_Index );
            m_Name = RevitMiddle.Hi_DtlRcCntBeam.RcCntBeamName();

            dtlData.Hi_dtlModelFloor pFloor = dtlData.Hi_dtlProjectInfo.FloorAt((ulong)(m_FlrNo-1));
            pFloor.LoadFloor(4087);

            // m_Index passes through uint before ulong, so a negative index wraps: -1 becomes
            // 4294967295.
            dtlData.Hi_dtlRcCntBeam pRcCntBeam = pFloor.RcCntBeamAt((ulong)(uint)m_Index);
            
            m_DescName = pRcCntBeam.LabelMass((int)ENUM_RCBEAMLABEL.KBLBNAME, 0);

            Dictionary<int, String> mapDescName = new Dictionary<int, String>();
        
            int nFirstDigit = -1;

            char[] buffer = m_DescName.ToCharArray();
            // Records only the index of the first digit; once nFirstDigit is set, later digits are
            // ignored.
            for( int i = 0; i < buffer.Count(); i++ )
            {
                if( nFirstDigit == -1 )
                {
                    if( char.IsDigit(buffer[i]) )
                        nFirstDigit = i;
                }
            }

            // If the description contains no digit, the type name is all of it. For example,
            // "KL12(3)" gives the type name "KL".
            if( nFirstDigit == -1 )
                nFirstDigit = m_DescName.Length;
            String strBeamTypeName = m_DescName.Substring(0, nFirstDigit);

            if (File.Exists(m_path))
            {
                using StreamReader sr = new StreamReader(m_path);
                while(!sr.EndOfStream)
                {
                    // Each line is split on single spaces, and only lines with exactly two
                    // non-empty parts are used, as an integer ID and a name. A non-numeric ID
                    // makes Convert.ToInt32 throw, and a repeated ID makes Dictionary.Add throw.
                    String[] column = sr.ReadLine().Split( ' ' );
                    
                    if( column.Count() == 2 && column[0]!=""&& column[1]!="" )
                        mapDescName.Add( Convert.ToInt32(column[0]), column[1] );
                }
                sr.Close();
            }

            int[] arrCntBeamIDs = new int[RevitMiddle.Hi_DtlRcCntBeam.NumCntBeam()];
            RevitMiddle.Hi_DtlRcCntBeam.CntBeamIDs( arrCntBeamIDs );
            m_CntBeamIDs = new List<int>( arrCntBeamIDs );

            int nLabelCount = (int)ENUM_RCBEAMLABEL.KBLSUM;
            m_LabelMass = new String[nLabelCount];
            // Caches KBLSUM label texts indexed by ENUM_RCBEAMLABEL value; SetMass does not update
            // this cache.
            for( int i = 0; i < nLabelCount; i++ )
            {
                m_LabelMass[i] = RevitMiddle.Hi_DtlRcCntBeam.LabelMass( i );
            }

            m_dCntBeam.Clear();
            String strDescName = m_DescName;
            
            foreach( int nID in CntBeamIDs() )
            {
                Hi_CntBeam cntBeam = Hi_CntBeam.LoadCntBeam( m_FlrNo - 1, m_Index, nID, mapDescName, m_DescName );

                // When a name map is loaded, each beam renames the group as its own Name followed
                // by the digits-onward part of the original description. The last beam in the loop
                // wins, and the result is cut before "(" to form m_Name.
                if( mapDescName.Count != 0 )
                {
                    // For example, KL12(3) gives nFirstDigit 2 and the suffix 12(3), so a beam
                    // named WKL makes WKL12(3) and m_Name becomes WKL. strDescName keeps the
                    // original text, so every beam builds on the same suffix. With no member IDs,
                    // m_Name keeps the RcCntBeamName value.
                    m_DescName = cntBeam.Name + strDescName.Substring( nFirstDigit, strDescName.Count() - nFirstDigit );
                }
               
                if( m_DescName.Contains( "(" ) )
                    m_Name = m_DescName.Substring( 0, m_DescName.IndexOf( "(" ) );
                else
                    m_Name = m_DescName;

                cntBeam.SetRcCntBeam( this );

                // Add throws if CntBeamIDs repeats an ID.
                m_dCntBeam.Add( nID, cntBeam );
            }
        }

        public int FlrNo()
        {
            return m_FlrNo;
        }
        public static void SetPath( String path )
        {
            m_path = path;
        }
        public String InfoPath()
        {
            return m_path;
        }
        public int Index()
        {
            return m_Index;
        }
        
        /// <summary>
        /// The default returns the name cut before the first "("; false returns the full
        /// description.
        /// </summary>
        public String Name(bool bForModify=true)
        {
            if( bForModify )
                return m_Name;
            return m_DescName;
        }
        
        public List<int> CntBeamIDs()
        {
            return m_CntBeamIDs;
        }
        public Hi_CntBeam CntBeamByID( int nID )
        {
            // Throws KeyNotFoundException for an ID not in CntBeamIDs.
            return m_dCntBeam[nID];
        }
        public String LabelMass( ENUM_RCBEAMLABEL enRcBeam )
        {
            return m_LabelMass[(int)enRcBeam];
        }

        /// <summary>
        /// Selects the group again, then writes one label; m_LabelMass keeps the old text until
        /// ReLoad.
        /// </summary>
        public int SetMass(ENUM_RCBEAMLABEL enRcBeam, String strText)
        {
            RevitMiddle.Hi_DtlRcCntBeam.RcCntBeamNum(m_FlrNo - 1);
            RevitMiddle.Hi_DtlRcCntBeam.LoadRcCntBeam(m_Index);
            return RevitMiddle.Hi_DtlRcCntBeam.SetLabelMass((int)enRcBeam,strText);
        }
    }
}
