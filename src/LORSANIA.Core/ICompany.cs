using System.Collections.Generic;

namespace LORSANIA.Core
{
    public interface ICompany
    {
        //Các thông tin chung của một công ty
        int ID { get; set; }
        string Name { get; set; }
        string ShortName { get; set; }
        string Domain { get; set; }
        /// <summary>
        /// Only a getter is exposed, but entries can still be changed through the dictionary.
        /// </summary>
        IDictionary<string,string> Config { get;}
    } 
}
