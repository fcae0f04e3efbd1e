using System.IO;
using System.Xml;
using UnityEngine;

namespace InterfaceClass
{
    public static class ContactDialog
    {
        public enum ContactItemKind
        {
            CollectionsItem
        }

        public static void LoadSavedCards(ContactItemKind kind)
        {
            Transform list = GameObject.Find(kind.ToString()).transform;
            string folder = Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, kind.ToString())).FullName;
            foreach (string path in Directory.GetFiles(folder))
            {
                XmlDocument document = new XmlDocument();
                document.Load(path);
                GameObject card = UnityEngine.Object.Instantiate((GameObject)Resources.Load(kind.ToString()));
                card.transform.SetParent(list, false);
                new FileSceneCard(card, document.DocumentElement);
            }
        }
    }
}
