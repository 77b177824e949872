using System.Collections.Generic;
using BaseLib;
using Model;

namespace POS
{
    /// <summary>One add-on goods line chosen in frmAddPriceGoods (type name guessed).</summary>
    public class AddPriceGoodsItem
    {
        /// <summary>Item id passed to AddPriceDataRow.</summary>
        public string FItemID { get; set; }
        /// <summary>Add-on price as text (Convert.ToDecimal).</summary>
        public string AddPrice { get; set; }
    }

    /// <summary>"Buy with add-price" picker: shows goods allowed by resultParam; returns selection.</summary>
    public class frmAddPriceGoods : BaseForm
    {
        /// <summary>Input: promotion condition params (goods list / price) to offer.</summary>
        public List<ConditonParam> resultParam;
        /// <summary>Output: chosen goods (multi-select).</summary>
        public List<AddPriceGoodsItem> selectedGoodsList;
        /// <summary>Output (single select): item code/id.</summary>
        public string selectPrzdm;
        /// <summary>Output (single select): add price (text or number, passed to Convert.ToDecimal).</summary>
        public string selectPrice;
    }
}
