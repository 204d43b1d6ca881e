using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace I7k_do.My
{
    /// <summary>
    ///   The My.MyProject module: the default instances of the project's forms.
    /// </summary>
    [StandardModule()]
    [HideModuleName()]
    internal sealed class MyProject
    {

        private static readonly MyForms m_MyFormsObjectProvider = new MyForms();

        internal static MyForms Forms
        {
            get
            {
                return m_MyFormsObjectProvider;
            }
        }

        internal sealed class MyForms
        {

            private Form1 m_Form1;

            /// <summary>
            ///   The default Form1: a new one when there is none or it was disposed.
            /// </summary>
            public Form1 Form1
            {
                get
                {
                    if (m_Form1 == null || m_Form1.IsDisposed)
                    {
                        m_Form1 = new Form1();
                    }
                    return m_Form1;
                }
            }

        }

    }

}
