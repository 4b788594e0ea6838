using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// Runs its nodes one after the other, one step a frame: a node's OnBegin once, then its
    /// OnExecute each frame until it is finished, then the next node. After the last node it
    /// calls OnProcessFinish.
    /// </summary>
    public abstract class AbstractStartProcess : AbstractModule
    {
        private List<ExecuteNode> m_Nodes = new List<ExecuteNode>();
        private int m_CurrentIndex;
        private bool m_CurrentBegun;
        private bool m_IsProcessFinish;

        protected override void OnComAwake()
        {
            InitExechuteContainer();
        }

        protected virtual void InitExechuteContainer()
        {
        }

        protected void Append(ExecuteNode node)
        {
            if (node != null)
            {
                m_Nodes.Add(node);
            }
        }

        protected virtual void Update()
        {
            if (m_IsProcessFinish)
            {
                return;
            }

            if (m_CurrentIndex >= m_Nodes.Count)
            {
                FinishProcess();
                return;
            }

            ExecuteNode node = m_Nodes[m_CurrentIndex];
            if (!m_CurrentBegun)
            {
                m_CurrentBegun = true;
                node.OnBegin();
            }

            if (!node.isFinish)
            {
                node.OnExecute();
            }

            if (node.isFinish)
            {
                ++m_CurrentIndex;
                m_CurrentBegun = false;
                if (m_CurrentIndex >= m_Nodes.Count)
                {
                    FinishProcess();
                }
            }
        }

        private void FinishProcess()
        {
            m_IsProcessFinish = true;
            OnProcessFinish();
        }

        protected virtual void OnProcessFinish()
        {
        }
    }
}
