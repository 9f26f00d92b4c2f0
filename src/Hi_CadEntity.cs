/*
 * Base entity holding subclass-set No and ID, plus an untyped owner that Owner<T> casts to the
 * requested type.
 */
namespace RevitData
{
    public class Hi_CadEntity
    {
        protected int m_No;
        protected int m_ID;
        public int No { get { return m_No; } }
        public int ID { get { return m_ID; } }
        
        private object m_Owner;
        public T Owner<T>() { return (T)m_Owner; }
        public void SetOwner<T>(T value) { m_Owner = value; }
    }
}
