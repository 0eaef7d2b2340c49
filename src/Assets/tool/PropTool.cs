/*
 * Maps an item id to one of four catalogue tables by its hundreds digit, then reads that row's
 * icon, model, name and description, plus a category label. getConfigByPropid holds all the lookup
 * logic and returns one field chosen by a string key. getPropIcon uses it to load the icon's
 * object from resources under the Icon folder.
 */
using Assets.Scripts.tool;
using com.obrerio.miner.pbm;
using UnityEngine;

namespace Assets.tool
{
    class PropTool
    { 
        public PropTool(){        }

        /// <summary>
        /// All five fields are read from the matching table before field is checked, so the lookup
        /// runs in full even when only one field is wanted.
        /// </summary>
        public static string getConfigByPropid(string field,int sid) {

            string propIcon = string.Empty;
            string propMod = string.Empty;
            string propType = string.Empty;
            string propName = string.Empty;
            string propDsc = string.Empty;
            // Integer division picks the table: sid 215 gives 2, so Bag. Ids whose quotient is not
            // 1 to 4, such as 57 or 512, match no branch, and every field stays empty.
            if (sid / 100 == 1)
            {

                propIcon  = DataBase.Weapon.getBySid(sid).PropIcon;
                propMod = DataBase.Weapon.getBySid(sid).PropMod;
                propName = DataBase.Weapon.getBySid(sid).Name;
                propType = PropType.WEAPON.ToString();
                propDsc = DataBase.Weapon.getBySid(sid).PropDsc;
            }
            else if (sid / 100 == 2)
            {

                propIcon =  DataBase.Bag.getBySid(sid).PropIcon;
                propMod = DataBase.Bag.getBySid(sid).PropMod;
                propName = DataBase.Bag.getBySid(sid).Name;
                propType = PropType.BAG.ToString();
                propDsc = DataBase.Bag.getBySid(sid).PropDsc;
            }
            else if (sid / 100 == 4)
            {
                propIcon = DataBase.Lantern.getBySid(sid).PropIcon;
                propMod = DataBase.Lantern.getBySid(sid).PropMod;
                propName = DataBase.Lantern.getBySid(sid).Name;
                propType = PropType.LANTERN.ToString();
                propDsc = DataBase.Lantern.getBySid(sid).PropDsc;

            }
            else if (sid / 100 == 3)
            {
                propIcon = DataBase.RoleModel.getBySid(sid).PropIcon;
                propMod = DataBase.RoleModel.getBySid(sid).PropMod;
                propName = DataBase.RoleModel.getBySid(sid).Name;
                propType = PropType.ROLE_MODEL.ToString();
                propDsc = DataBase.RoleModel.getBySid(sid).PropDsc;

            }

            // Keys are compared exactly and case-sensitively, and an unknown key returns an empty
            // string.
            if (field == "icon")
            {
                return propIcon;
            }
            else if (field == "propMod")
            {
                return propMod;
            }
            else if (field == "type")
            {
                return propType;
            }
            else if (field == "name")
            {
                return propName;
            }
            else if (field == "propDsc")
            {
                return propDsc;
            }
            return string.Empty;
        }
         

       public static GameObject  getPropIcon(int sid,Transform tran=null) {
            // The icon name is appended to the Icon/ prefix, and tran is passed unchanged to
            // Tool.getObjectResource.
            return Tool.getObjectResource("Icon/"+getConfigByPropid("icon",sid)  ,  tran );
       }
    }
}
