// Stand-in for Unity's UnityEngine.LineRenderer: holds its points, draws nothing.
namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        private Vector3[] m_Points = new Vector3[0];

        public int positionCount
        {
            get { return m_Points.Length; }
            set { System.Array.Resize(ref m_Points, value); }
        }

        public void SetPosition(int index, Vector3 position)
        {
            m_Points[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return m_Points[index];
        }
    }
}
