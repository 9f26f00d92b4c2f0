/*
 * Two structs each hold one element's design results and merge a second result into the first by
 * keeping the larger value of each entry. Hi_DesElemForce holds one load case's force table.
 * Hi_DesElemAs holds a reinforcement ratio and two increment tables. Merge changes the receiver
 * only when the keys match and otherwise leaves it untouched.
 */
using System;

namespace RevitData
{
    /// <summary>
    /// 用于保存梁柱墙构件的组合内力的数据结构，与原program中的kerseg6相对应，用于实现不同楼层构件的内力合并
    /// </summary>
    public struct Hi_DesElemForce
    {       
        public int nFlr;//必填参数，以nFlr为索引，表明构件所在的楼层层号(对应于用户界面上的编号，区别于内部索引）；
        public int nID;//对于梁是cbid，对于柱和墙，是segid;
        public string strLDCase;//必填参数，代表国家规范中的组合代号，例如SLS
        public int Option;//必填参数，代表第几组实例
        public float[,] Force;//必填参数，8组内力的数值i=0，对应Q；i=1，对应M:I/J=2以上，分别对应了左端负弯矩、跨中正弯矩、右端负弯矩
                              //少于8组的，直接补充0值

        public void Merge(Hi_DesElemForce desIn)
        {
            //force只将同一中组合、同一个实例的值合并；
            if (!strLDCase.Equals(desIn.strLDCase) || Option != desIn.Option || nFlr != desIn.nFlr) return;

            // Merges only when case, option and floor all match; nID is not compared. It keeps the
            // elementwise maximum over rows 0 to 8 and columns 0 to 5, so both arrays must be at
            // least 9 by 6; for example, 3.2 against 4.1 keeps 4.1.
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    Force[i, j] = (Force[i, j] > desIn.Force[i, j] ? Force[i, j] : desIn.Force[i, j]);
                }
            }
        }

    }
    /// <summary>
    /// 用于保存柱墙构件的配筋的数据结构，与原program中的desresult相对应，用于实现不同楼层构件的内力合并
    /// </summary>
    public struct Hi_DesElemAs
    {
        public int nFlr;//必填参数，以nFlr为索引，表明构件所在的楼层层号；
        public int nID;//对于柱和墙，是segid;
        public float Asc;//配筋率，对墙柱

        //此处是俺照kersegforce的方法来做的，所以最外层不按照规则的大小来划分
        //pj left-cap-right
        //nl up-mid-down
        public float[, ,] fpj;//必填参数，这个不是弹性配筋面积或者限制配筋面积，而是一个数值，指明了相关面积增加了多少，这个数值对于墙柱梁都是一样的
        public float[, ,] fnl;//比如配筋面积=裂缝面积+温度面积+弹性面积增加的数值，这个数值将被存储在地理配筋里，这样我们才能知道图面上显示的配筋和构件的库配筋面积增加了多少
                              //对于墙，也是一样

        public void Merge(Hi_DesElemAs desIn)
        {
            // Merges only on the same floor; nID is not compared.
            if (nFlr != desIn.nFlr) return;

            // Asc changes only this copy of the struct, but fpj and fnl are arrays, so their new
            // values are seen by every copy that shares them.
            Asc = (Asc > desIn.Asc ? Asc : desIn.Asc);

            // The bounds come from this struct's arrays, so desIn's arrays must be at least as
            // large in each dimension.
            int dim0 = fpj.GetLength(0);
            int dim1 = fpj.GetLength(1);
            int dim2 = fpj.GetLength(2);
            for (int i = 0; i < dim0; i++)
            {
                for (int j = 0; j < dim1; j++)
                {
                    for (int k = 0; k < dim2; k++)
                    {
                        fpj[i, j, k] = fpj[i, j, k] > desIn.fpj[i, j, k] ? fpj[i, j, k] : desIn.fpj[i, j, k];
                    }
                }
            }

            dim0 = fnl.GetLength(0);
            dim1 = fnl.GetLength(1);
            dim2 = fnl.GetLength(2);
            for (int i = 0; i < dim0; i++)
            {
                for (int j = 0; j < dim1; j++)
                {
                    for (int k = 0; k < dim2; k++)
                    {
                        fnl[i, j, k] = fnl[i, j, k] > desIn.fnl[i, j, k] ? fnl[i, j, k] : desIn.fnl[i, j, k];
                    }
                }
            }

        }
    }
   
}
