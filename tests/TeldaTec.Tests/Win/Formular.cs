using System;
using System.Reflection;
using System.Windows.Forms;

namespace TeldaTec.Tests.Win
{
    /// <summary>A window's private fields and handlers, declared on the type named or on one of its base types.</summary>
    static class Formular
    {
        const BindingFlags Privat = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;

        public static T Feld<T>(object form, string name)
        {
            return Feld<T>(form, form.GetType(), name);
        }

        public static T Feld<T>(object form, Type typ, string name)
        {
            for (Type t = typ; t != null; t = t.BaseType)
            {
                FieldInfo feld = t.GetField(name, Privat);
                if (feld != null) return (T)feld.GetValue(form);
            }
            throw new MissingFieldException(name);
        }

        public static void Aufruf(object form, string name, params object[] args)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo methode = t.GetMethod(name, Privat);
                if (methode == null) continue;
                methode.Invoke(form, args);
                return;
            }
            throw new MissingMethodException(name);
        }

        /// <summary>Shows the window's tab seite (a page of its tabControl1) and lets it load.</summary>
        public static void Seite(object form, string seite)
        {
            Feld<TabControl>(form, "tabControl1").SelectedTab = Feld<TabPage>(form, seite);
            Application.DoEvents();
        }
    }
}
