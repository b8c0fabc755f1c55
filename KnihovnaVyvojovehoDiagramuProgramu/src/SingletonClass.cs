/*
 * Creates one shared T per type argument, lazily: the empty static constructor delays building it
 * until Instance is first read.
 */
namespace KnihovnaVyvojovehoDiagramuProgramu
{
    class SingletonClass<T> where T : class, new()
    {
        private class SingletonCreator
        {
            static SingletonCreator() { }
            internal static readonly T instance = new T();
        }

        SingletonClass() { }

        public static T Instance
        {
            get { return SingletonCreator.instance; }
        }
    }
}
