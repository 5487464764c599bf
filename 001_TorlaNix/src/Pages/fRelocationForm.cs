/*
 * Moves a quantity of one item from a source shelf to a target shelf. Scanning a code and pressing
 * Enter looks the item up on the server. A single match loads its shelf stock into dgShelfs.
 * Several matches fill a pick list, and choosing an entry repeats the lookup with an exact match.
 * Pressing Enter on a shelf row runs PostRelocation, which asks for the target shelf (unless one
 * is preset) and the quantity, then calls LocationManager.Relocate. The two shelf buttons store
 * pblFromShelf and pblToShelf, which persist across items; the current item is held in
 * pblSelectedItem and prItem_Id.
 */
using TorlaNix.Controlls;
using System;
using System.Windows.Forms;
using System.Xml;
using TorlaNix.Forms;
using TorlaNix.Models;
using System.Media;

namespace TorlaNix.Pages
{
    public partial class fRelocationForm : fBase
    {
        public fRelocationForm()
        {
            InitializeComponent();
            // When LocalData.IsApplicationRunning is false, the form stops after creating its
            // controls and skips WMSUtils setup, focus and column sizing.
            if (!LocalData.IsApplicationRunning) return;
            WMSUtils.DoInitializeForm(this);
            edSearchItem.Focus();
            // Gives the shelf-code column whatever width is left. With the designer widths 301,
            // 25, 28 and 49, it is 301 - 25 - 28 - 49 - 25 = 174.
            this.dgShelfs.Columns[2].Width = this.dgShelfs.Width - this.dgShelfs.Columns[0].Width - this.dgShelfs.Columns[1].Width - this.dgShelfs.Columns[3].Width - 25;
        }
        /// <summary>
        /// Връща избраният артикул
        /// </summary>
        public string GetSelectedItem()
        {
            // An empty id is reported as null, just like an unset one.
            if (!string.IsNullOrEmpty(prItem_Id)) return prItem_Id;
            return null;
        }

        /// <summary>
        /// Нулира всичко
        /// </summary>
        
        private void ResetAll()
        {
            // Clears only the item state. pblFromShelf and pblToShelf are kept, so shelf choices
            // carry over to the next item.
            edSearchItem.Text = "";
            pblSelectedItem = "";
            pItemInfo.Visible = false;
            pShelfSelector.Visible = false;
            edSearchItem.Focus();
            lsbResults.Items.Clear();
            dgShelfs.Items.Clear();
            prItem_Id = null;
        }


        /// <summary>
        /// Избор на артикул от списък
        /// </summary>
        
        protected void SelectItemFromList()
        {
            // Index 0 is the "Избери артикул" prompt row added by SearchLinesByBarcode. Choosing
            // it cancels, while any other row is searched again with exactMatch 1.
            if (lsbResults.SelectedIndex != 0)
                SearchLinesByBarcode((string)lsbResults.SelectedItem, 1);
            else
            {
                lsbResults.Visible = false;
                edSearchItem.Text = "";
                edSearchItem.Focus();
            }
        }

        /// <summary>
        /// Визуализира информация за артикул
        /// </summary>
        
        protected void LoadItemInfo(LocationResult item)
        {
            // Both prItem_Id and pblSelectedItem take the item id; GetSelectedItem reads the
            // first, and PostRelocation sends the second.
            prItem_Id = item.ItemId;
            lsbResults.Visible = false;

            lblItemId.Text = string.Format("Артикул: {0}", item.ItemId);
            pblSelectedItem = item.ItemId;
            lblDescription.Text = string.Format("Описание: {0}", item.Description);
            lblFreeQty.Text = string.Format("Свободно количество: {0}", item.Quanty);
            // Зареждане на рафтове в ListView
            dgShelfs.Items.Clear();
            if (item.Locations != null)
            {
                foreach (var shelf in item.Locations)
                {
                    string unlocated = "0";
                    string shelfCode = "";
                    // The "$Unlocated" entry is shown as "Без рафт" and flagged with "1" in a
                    // fifth cell. The ListView has only four columns, so the flag stays hidden,
                    // but PostRelocation reads it.
                    if (shelf.ShelfCode == "$Unlocated")
                    {
                        unlocated = "1";
                        shelfCode = "Без рафт";
                    }
                    else
                        shelfCode = shelf.ShelfCode;
                    // Rows are numbered from 1 in load order. For example, A1 with 5 and then
                    // $Unlocated with 3 give {"", "1", "A1", "5", "0"} and {"", "2", "Без рафт",
                    // "3", "1"}.
                    string[] row = new string[] { "", (this.dgShelfs.Items.Count + 1).ToString(), shelfCode, shelf.Quanty.ToString(), unlocated };
                    var listViewItem = new ListViewItem(row);
                    this.dgShelfs.Items.Add(listViewItem);
                }
            }
            // Set focus and selection to the first row in dgShelfs
            dgShelfs.Focus();
            // Preselecting the first row lets Enter on the grid post a move without an extra tap.
            if (dgShelfs.Items.Count > 0)
            {
                dgShelfs.Items[0].Selected = true;
                dgShelfs.Items[0].Focused = true;
            }
            SystemSounds.Asterisk.Play();
        }

        /// <summary>
        /// Проверява текущото местоположение на артикула
        /// </summary>
        
        virtual protected LocationResult CheckLocation(string itemCode, string fromShelf)
        {
            // Only the base address goes in the URL; the item, business group and source shelf
            // travel in the LocationRequest. fromShelf is null when no source shelf was chosen.
            var url = string.Format("{0}api/Relocation/CheckLocation?", WebAPI.UrlHost);
            var req = new LocationRequest
            {
                itemId = itemCode,
                bgId = LocalData.BussinesGroup_Id,
                fromShelf = fromShelf
            };
            return WebAPI.CallForLocation(url, req);
        }
        /// <summary>
        /// Извлича артикул по баркод
        /// </summary>
        
        protected void SearchLinesByBarcode(string Barcode, int ExactMatch)
        {
            try
            {
                XmlDocument result;
                // The code is escaped before it goes into the query string. A return value above
                // zero is taken as data having arrived.
                if (WMSUtils.RequestData(string.Format("{0}api/Document/GetItemByBarcode?itemId={1}&bgId={2}&exactMatch={3}",
                    WebAPI.UrlHost, Uri.EscapeDataString(Barcode), LocalData.BussinesGroup_Id, ExactMatch), out result) > 0)
                {
                    // Exactly one child under the root means a single item, whose text becomes the
                    // selected code. Zero or several children fall to the pick list, which with
                    // zero children holds only the prompt.
                    if (result.ChildNodes[0].ChildNodes.Count == 1)
                    {
                        pblSelectedItem = result.ChildNodes[0].InnerText;
                        edSearchItem.Text = pblSelectedItem;

                        // If the location result or its Locations list is null, the next line
                        // throws and ends in the catch message.
                        LocationResult itemInfo = CheckLocation(Barcode, pblFromShelf);
                        if (itemInfo.Locations.Count == 0)
                        {
                            MessageBox.Show("В текущият обект/рафт няма налично к-во за избраният артикул");
                            ResetAll();
                            return;
                        }

                        pItemInfo.Visible = true;
                        LoadItemInfo(itemInfo);
                    }
                    else
                    {
                        // ResetAll runs first, so the list starts empty before the prompt row
                        // takes index 0.
                        ResetAll();
                        lsbResults.Items.Add("Избери артикул");
                        foreach (XmlNode node in result.ChildNodes[0].ChildNodes)
                        {
                            lsbResults.Items.Add(node.InnerText);
                        }

                        SystemSounds.Asterisk.Play();
                        lsbResults.Visible = true;
                        lsbResults.Focus();
                    }
                }
                else
                {
                    MessageBox.Show("Не е открит артикул с баркод" + Barcode);
                }
            }
            catch (System.Exception)
            {
                // Every exception in the lookup, whether from the network or from a null result,
                // ends in this one generic message.
                System.Media.SystemSounds.Asterisk.Play();
                MessageBox.Show("Възникна грешка с базата или връзката бе изгубена!");
            }
        }
        /// <summary>
        /// Премества количеството
        /// </summary>
        
        private void PostRelocation()
        {
            string shelfTo;
            string shelfFrom;
            int qty = 0;
            decimal availableQty = 0;

            // A source row must be selected. Its fifth cell tells whether the stock is unlocated,
            // and then an empty source shelf id is sent.
            if (dgShelfs.SelectedIndices.Count > 0 && dgShelfs.SelectedIndices[0] > -1)
            {
                ListViewItem selectedRow = dgShelfs.Items[dgShelfs.SelectedIndices[0]];
                if (selectedRow.SubItems[4].Text == "1")
                    shelfFrom = "";
                else
                    shelfFrom = selectedRow.SubItems[2].Text;
                // The quantity cell was filled from shelf.Quanty.ToString(), so it is read back
                // with the same culture.
                availableQty = decimal.Parse(selectedRow.SubItems[3].Text);
            }
            else
            {
                MessageBox.Show("Не е избран рафт източник.");
                return;
            }

            XmlDocument resultshelfTo;

            // Without a preset target shelf, the scanned one is used for this move only and is not
            // stored in pblToShelf. A null reply from the dialog means it was cancelled.
            if (String.IsNullOrEmpty(pblToShelf))
            {
                new fQueryDlg("Избор на рафт", "Моля сканирайте рафта на който премествате артикула.", "", out shelfTo);
                if (shelfTo == null)
                    return;

                if (WMSUtils.RequestData(string.Format("{0}api/Document/IsShelfExists?ShelfId={1}&Bg_Id={2}", WebAPI.UrlHost, Uri.EscapeDataString(shelfTo), LocalData.BussinesGroup_Id), out resultshelfTo) > 0)
                {
                    // The server answers with a number, and a negative number means the shelf does
                    // not exist.
                    if (decimal.Parse(resultshelfTo.InnerText) < 0)
                    {
                        MessageBox.Show("Посоченият рафт не е намерен");
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Възникна грешка при извличане на данни");
                    return;
                }
            }
            else
                shelfTo = pblToShelf;

            string inputQty;
            new fQueryDlg("К-во", "Въведете к-во за преместване.", "1", out inputQty);
            if (inputQty == null)
                return;
            // Only a whole number above zero is moved.
            if (!int.TryParse(inputQty, out qty) || qty <= 0)
            {
                MessageBox.Show("Невалидна бройка!");
                return;
            }

            // The whole-number quantity is compared with the decimal stock. With 2.5 available, 3
            // is refused and 2 is allowed.
            if (qty > availableQty)
                MessageBox.Show("Няма достатъчно к-во за преместване.");
            else
            {
                // HasSerial is false, so the move is sent without a serial number.
                int result = LocationManager.Relocate(new RelocationRequest
                {
                    BussinesgroupId = LocalData.BussinesGroup_Id,
                    OldShelfId = shelfFrom,
                    NewShelfId = shelfTo,
                    Quanty = qty,
                    ItemId = this.pblSelectedItem,
                    HasSerial = false,
                    Serial = string.Empty
                });

                // Only 0 counts as success and resets the screen; any other code keeps the item
                // shown for another try.
                if (result == 0)
                    ResetAll();
                else
                {
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show("Възникна грешка при преместването!");
                }
            }
        }
        /// <summary>
        /// Показва избран рафт в съответният лейбъл
        /// </summary>
        
        private void SetShelf(Object sender)
        {
            // A light-red button with its default caption means no shelf is set. Lime with the
            // shelf code means a shelf is chosen.
            if (sender == btnFromShelf)
            {
                if (String.IsNullOrEmpty(pblFromShelf))
                {
                    (sender as Button).BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
                    (sender as Button).Text = ResourceManager.GetResource((sender as Button).Name, Name, "От рафт");
                }
                else
                {
                    (sender as Button).BackColor = System.Drawing.Color.Lime;
                    (sender as Button).Text = pblFromShelf;
                }
            }
            else if (sender == btnToShelf)
            {
                if (String.IsNullOrEmpty(pblToShelf))
                {
                    (sender as Button).BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
                    (sender as Button).Text = ResourceManager.GetResource((sender as Button).Name, Name, "На рафт");
                }
                else
                {
                    (sender as Button).BackColor = System.Drawing.Color.Lime;
                    (sender as Button).Text = pblToShelf;
                }
            }
            // Focus goes back to the search box so the next scan lands there.
            edSearchItem.Focus();
        }

        /// <summary>
        /// Избиране на рафт - ръчно или със сканиране
        /// </summary>
        
        private void btnShelfSelectorClick(object sender, EventArgs e)
        {
            // Both shelf buttons share this handler and are told apart by sender.
            if (sender == btnFromShelf || sender == btnToShelf)
            {
                string shelfCode;
                new fQueryDlg("Избор на рафт", "От рафт", "", out shelfCode);

                // A cancelled dialog, or a shelf the server reports as missing, leaves shelfCode
                // null. The null is then stored, which clears that button's shelf, while a failed
                // request returns and changes nothing.
                if (shelfCode != null)
                {
                    XmlDocument result;
                    if (WMSUtils.RequestData(string.Format("{0}api/Document/IsShelfExists?ShelfId={1}&Bg_Id={2}", WebAPI.UrlHost, Uri.EscapeDataString(shelfCode), LocalData.BussinesGroup_Id), out result) > 0)
                    {
                        if (decimal.Parse(result.InnerText) < 0)
                        {
                            MessageBox.Show("Посоченият рафт не е намерен");
                            shelfCode = null;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Възникна грешка при извличане на данни");
                        return;
                    }
                }

                if (sender == btnFromShelf)
                {
                    // The comparison is an exact string match. It is skipped for null, so clearing
                    // a shelf is always allowed.
                    if (shelfCode != null && pblToShelf == shelfCode)
                    {
                        MessageBox.Show("Моля сканирайте рафт различен от " + pblToShelf);
                        return;
                    }
                    pblFromShelf = shelfCode;
                }
                else
                {
                    if (shelfCode != null && pblFromShelf == shelfCode)
                    {
                        MessageBox.Show("Моля сканирайте рафт различен от " + pblFromShelf);
                        return;
                    }
                    pblToShelf = shelfCode;
                }
                SetShelf(sender);
            }
        }

        public override void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // "^" refocuses the search box and selects its text for rescanning, but only while the
            // item panel is hidden. The key is marked handled so it is not typed.
            if (e.KeyChar.ToString() == "^" && !pItemInfo.Visible)
            {
                edSearchItem.Focus();
                edSearchItem.SelectAll();
                e.Handled = true;
            }
        }

        public override void OnKeyDown(object sender, KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                // Enter acts on whichever control has focus, checked in this order: search box,
                // pick list, then the shelf grid on the item panel.
                if (edSearchItem.Focused && edSearchItem.Text != "" && edSearchItem.Text != null)
                    SearchLinesByBarcode(edSearchItem.Text, 0);
                else if (lsbResults.Focused && lsbResults.SelectedIndex > -1)
                    SelectItemFromList();
                else if (pItemInfo.Visible && dgShelfs.Focused)
                    PostRelocation();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape only closes the shelf selector panel, clearing its text.
                if (pShelfSelector.Visible)
                {
                    edShelfSelector.Text = null;
                    pShelfSelector.Visible = false;
                    edSearchItem.Focus();
                }
            }
        }

        /// <summary>
        /// Нулира активният екран и показва предната страница
        /// </summary>
        
        private void GoBack(object sender, EventArgs e)
        {
            // "Назад" clears the item but keeps the shelf selections, while "Меню" switches to
            // RelocationMenu.
            if (sender == btnBack)
                ResetAll();
            else if (sender == btnMenu)
                Switcher.Switch(new RelocationMenu(), this);
        }

        private void lsbResults_LostFocus(object sender, EventArgs e)
        {
            // Leaving the pick list hides it, so tapping elsewhere dismisses the choices.
            lsbResults.Visible = false;
        }
    }
}
