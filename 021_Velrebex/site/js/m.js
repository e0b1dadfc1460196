// Script of the ordering pages: the calls their generated HTML makes. Each call goes to Exec.aspx?Action=...
// (the site's AJAX endpoint) and reloads or moves on; page-only functions sit in the pages themselves.
function post(url, data) {
    var x = new XMLHttpRequest();
    x.open('POST', url, false);
    x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded; charset=UTF-8');
    x.send(data || '');
    return x.responseText;
}
function exec(action, o) {
    var s = [];
    for (var k in o) s.push(k + '=' + encodeURIComponent(o[k]));
    return post('/Exec.aspx?Action=' + action, s.join('&'));
}
function arg(name) {
    var m = new RegExp('[?&]' + name + '=([^&#]*)', 'i').exec(location.search);
    return m ? decodeURIComponent(m[1].replace(/\+/g, ' ')) : '';
}
function $(sel) {
    var e = document.querySelector(sel);
    return { css: function (k, v) { if (e) e.style[k] = v; return this; }, html: function (h) { if (e) e.innerHTML = h; return this; } };
}
function page() { return location.pathname.replace(/^.*\//, ''); }
function say(r) { if (r && !/^[-\d.]+$/.test(r) && r.indexOf('<') != 0) alert(r); }

// product lists (order.aspx, OrderOld.aspx, OrderAll.aspx, search): add or take off one, options, quantity, amount
function Qty_Click(id, ProductID, UserID, TableID, Price, PriceTypeID, OrderID, Qty, FlagIsCombo, FlagIsModifier) {
    // a combo is put together on GetCombo.aspx, which adds the line; the pages read the line's quantity, price and price type
    var line = '&Qty=' + parseFloat(Qty) + '&FlagToGo=false&UnitPrice=' + Price + '&ProductPriceTypeID=' + PriceTypeID + '&OrderID=' + OrderID + '&CateID=' + arg('CateID') + '&backfile=' + page();
    if ((FlagIsCombo == '1' || FlagIsCombo == 'True') && parseFloat(Qty) > 0) { location.href = 'GetCombo.aspx?ProductID=' + ProductID + line; return; }
    var r = exec('ADDPRODUCT', { OrderID: OrderID, ProductID: ProductID, Qty: Qty, UnitPrice: Price, Amount: 0, ProductPriceTypeID: PriceTypeID, FlagToGo: 'false', ItemName: '' });
    var e = document.getElementById(id);   // the answer is the basket line's id
    if (/^[0-9A-Fa-f-]{36}$/.test(r)) { if (e) e.innerHTML = (parseFloat(e.innerHTML) || 0) + parseFloat(Qty); } else say(r);
    // the modifiers of the line just added are picked on getmodifier.aspx
    if ((FlagIsModifier == '1' || FlagIsModifier == 'True') && parseFloat(Qty) > 0 && /^[0-9A-Fa-f-]{36}$/.test(r)) { location.href = 'getmodifier.aspx?ProductID=' + ProductID + '&ItemID=' + r + '&new=1' + line; return; }
    var op = document.getElementById('op_' + ProductID + '_' + PriceTypeID);
    if (op) op.parentNode.style.visibility = 'visible';
}
function To_Click(id, ProductID, UserID, TableID, Price, PriceTypeID, OrderID, Qty, FlagIsCombo, FlagIsModifier) {
    Qty_Click(id.replace(/^To/, ''), ProductID, UserID, TableID, Price, PriceTypeID, OrderID, Qty, FlagIsCombo, FlagIsModifier);
}
function Option_Click(TableID, ProductID, PriceTypeID, CateID, DefaultOptionCategoryID) {
    location.href = 'Option.aspx?FlagToGo=false&ProductID=' + ProductID + '&ProductPriceTypeID=' + PriceTypeID + '&CateID=' + CateID + '&DefaultOptionCategoryID=' + DefaultOptionCategoryID + '&backfile=' + page();
}
function Quantity_Click(id, ProductID, UserID, TableID, Price, PriceTypeID, OrderID, FlagIsCombo, FlagIsModifier, Name) {
    location.href = 'Quantity.aspx?ProductID=' + ProductID + '&ProductPriceTypeID=' + PriceTypeID + '&FlagToGo=false&OrderID=' + OrderID + '&UnitPrice=' + Price + '&CateID=' + arg('CateID') + '&ProductName=' + encodeURIComponent(Name || '');
}
function Amount_Click(id, ProductID, UserID, TableID, Price, PriceTypeID, OrderID, FlagIsCombo, FlagIsModifier, CateID, Name) {
    location.href = 'Amount.aspx?ProductID=' + ProductID + '&ProductPriceTypeID=' + PriceTypeID + '&FlagToGo=false&OrderID=' + OrderID + '&CateID=' + CateID + '&ProductName=' + encodeURIComponent(Name || '');
}
// Option.aspx, GetOption.aspx: an option (or "赠送") for the item or for the product just ordered
function SetOption_Click(OptionID, Price, CategoryID, Name, Color) {
    var r = exec('SETOPTION', { ItemID: window.ItemID || '', ProductID: arg('ProductID'), PriceTypeID: arg('PriceTypeID') || arg('ProductPriceTypeID'), FlagToGo: 'false', OptionID: OptionID, InstructionID: CategoryID, OptionName: Name, Price: Price });
    var e = document.getElementById('i_' + OptionID + '_' + CategoryID);
    if (e) e.style.color = Color == 'Orange' ? 'orange' : 'blue';
    say(r);
}
function SetOption_Click2(OptionID, Price, CategoryID, Name, Color) { SetOption_Click(OptionID, Price, CategoryID, Name, Color); }
function Close_Click() { history.back(); }
function closeWindow() { location.replace(window.BackUrl || 'ShowOrderInfo.aspx'); }
// ShowOrderInfo.aspx: send, check out, cancel, delete an item, options of an item
function ConfirmOrder_Click(a, UserID, TableID, OrderID) {
    if (typeof a != 'string') { location.href = 'ShowOrderInfo.aspx'; return; }
    var r = exec('CONFIRMORDER', { OrderID: OrderID, OtherInfo: 'CONFIRMORDER' });
    say(r);
    location.replace('ShowOrderInfo.aspx');
}
function CheckOut_Click(a, UserID, TableID, OrderID) { say(exec('CHECKOUTORDER', { OrderID: OrderID })); location.replace('ShowOrderInfo.aspx'); }
function DeleteOrder_Click(a, Count, TableID, OrderID) { location.href = 'DeleteOrder.aspx?OrderID=' + OrderID; }
function DeleteSentItem_Click(TableID, ID) { location.href = 'DeleteReason.aspx?ID=' + ID; }
function DeleteNonSentItem_Click(TableID, ID) { if (confirm('删除?')) { say(exec('DEL', { ID: ID, ReasonID: 0, Reason: '' })); location.replace('ShowOrderInfo.aspx'); } }
function Confirm_Click(a, ID) { say(exec('CONFIRMITEM', { ID: ID })); location.replace('ShowOrderInfo.aspx'); }
function ShowOption(ProductID, PriceTypeID, ItemID, DefaultOptionCategoryID) {
    location.href = 'Option.aspx?FlagToGo=false&ProductID=' + ProductID + '&ProductPriceTypeID=' + PriceTypeID + '&ItemID=' + ItemID + '&DefaultOptionCategoryID=' + DefaultOptionCategoryID + '&backfile=ShowOrderInfo.aspx';
}
// "再来一份": a line with modifiers is ordered again with the modifiers chosen on RepeatModifier.aspx, a combo with its parts on RepeatCombo.aspx
function ReOrder(ItemID, FlagModifier, FlagIsCombo, ProductID) {
    if (FlagIsCombo == 'True' || FlagIsCombo == '1') { location.href = 'RepeatCombo.aspx?ItemID=' + ItemID + '&ProductID=' + ProductID; return; }
    if (FlagModifier == 'True' || FlagModifier == '1') { location.href = 'RepeatModifier.aspx?ItemID=' + ItemID; return; }
    exec('REPEAT', { ID: ItemID, ItemID: ItemID }); location.replace('ShowOrderInfo.aspx');
}
var CurItemID = '';
function SetItemID(id) { CurItemID = id; }
function setProductID() { } function setPriceTypeID() { } function setQtyType() { }
// OrderOld.aspx: the modifiers of a product's line, the guest count on the number keys
function SetModifier(TableID, ProductID, PriceTypeID) {
    location.href = 'getmodifier.aspx?ProductID=' + ProductID + '&ProductPriceTypeID=' + PriceTypeID + '&FlagToGo=false&CateID=' + arg('CateID') + '&backfile=' + page();
}
function ShowKey(id) {
    var e = document.getElementById(id);
    location.href = 'NumberKeyboard.aspx?ID=' + id + '&Value=' + encodeURIComponent(e ? e.innerHTML : '');
}
// the combo and modifier dialogs (GetCombo, RepeatCombo, getmodifier, RepeatModifier): the choices i_<group>_<product> of a group,
// whose bounds the page keeps in d (Min, Max, Cur), are picked and dropped by a click
function pick(group, id) {
    var e = document.getElementById('i_' + group + '_' + id), g = d.get(group);
    if (!e) return false;
    if (e.getAttribute('data-on')) { e.removeAttribute('data-on'); e.style.color = ''; if (g) g.Cur--; return true; }
    if (g && g.Max > 0 && g.Cur >= g.Max) { alert((g.Txt || '') + ' ' + g.Max); return false; }
    e.setAttribute('data-on', '1'); e.style.color = 'orange';
    if (g) g.Cur++;
    return true;
}
function picked() {
    var r = [], l = document.querySelectorAll('[data-on]');
    for (var i = 0; i < l.length; i++) r.push(l[i].id.split('_')[2]);
    return r;
}
function unmet() {
    for (var k in d.data) { var g = d.data[k]; if (g && g.Cur < g.Min) { alert((g.Txt || '') + ' ' + g.Min); return true; } }
    return false;
}
function goback() { var a = document.getElementById('cid'); location.replace(a && a.getAttribute('href') ? a.getAttribute('href') : 'ShowOrderInfo.aspx'); }
