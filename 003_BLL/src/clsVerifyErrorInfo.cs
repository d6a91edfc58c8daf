/*
 * Maps verification result codes to message strings in three bands: 0 to 7, 3001 to 3010 and 6001
 * to 6016. Each call builds a new dictionary, so no caller can change a copy another caller holds.
 */
using System.Collections.Generic;

namespace BLL
{
    public class clsVerifyErrorInfo
    {
        /// <summary>
        /// 添加验证提示错误号同错误信息的关联列表
        /// </summary>
        public static Dictionary<int, string> Get_Verify_ErrorInfo_List()
        {
            // A new dictionary is built on every call; a caller doing many lookups can keep the
            // returned one instead of rebuilding it.
            Dictionary<int, string> verify_errInfo_list = new Dictionary<int, string>();
            // Key 0 is the pass result; the other keys carry messages for the remaining outcomes.
            verify_errInfo_list.Add(0, "校验通过");
            verify_errInfo_list.Add(1, "打开验证文件失败");
            verify_errInfo_list.Add(2, "关键字列表或集合列表尚未加载");
            verify_errInfo_list.Add(3, "XML文件不存在");
            verify_errInfo_list.Add(4, "检测字符串为空");
            verify_errInfo_list.Add(5, "该集合还未定义");
            verify_errInfo_list.Add(6, "未指定校验规则");
            verify_errInfo_list.Add(7, "该文件不需要校验");
            // No keys exist between the bands. Looking up 8 or 3011 with the indexer throws
            // KeyNotFoundException, so codes from other sources need TryGetValue.
            verify_errInfo_list.Add(3001, "未指定验证节点");
            verify_errInfo_list.Add(3002, "规则错误，节点括号不匹配");
            verify_errInfo_list.Add(3003, "指定节点不存在");
            verify_errInfo_list.Add(3004, "参数不正确或括号不匹配");
            verify_errInfo_list.Add(3005, "括号不匹配");
            verify_errInfo_list.Add(3006, "不存在该验证功能");
            verify_errInfo_list.Add(3007, "参数数目错误");
            verify_errInfo_list.Add(3008, "参数错误");
            verify_errInfo_list.Add(3009, "子验证字符串为空");
            verify_errInfo_list.Add(3010, "参数指定错误");
            verify_errInfo_list.Add(6001, "验证不通过");
            verify_errInfo_list.Add(6002, "类型不匹配");
            verify_errInfo_list.Add(6003, "长度超长");
            verify_errInfo_list.Add(6004, "不在相应集合中");
            verify_errInfo_list.Add(6005, "参数错误");
            verify_errInfo_list.Add(6006, "每项内容必须都填写");
            verify_errInfo_list.Add(6007, "不满足业务规则");
            verify_errInfo_list.Add(6008, "只能选择一项填写");
            verify_errInfo_list.Add(6009, "该栏目必须都填写");
            verify_errInfo_list.Add(6010, "每项内容保持连续");
            verify_errInfo_list.Add(6011, "必输项");
            // The trailing comments on 6012 to 6015 name the checks those codes belong to.
            verify_errInfo_list.Add(6012, "节点中含有指定的字符串");//HasString
            verify_errInfo_list.Add(6013, "节点中不包含指定的字符串");//NotHasString
            verify_errInfo_list.Add(6014, "节点并非由指定字符组成");//InString
            verify_errInfo_list.Add(6015, "节点中字符中含有指定类型字符");//HasCharClass
            verify_errInfo_list.Add(6016, "长度不一致");
            return verify_errInfo_list;
        }
    }


}
