using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace MBOXConverterWizard
{
    public partial class MainWindow
    {
        /// <summary>
        /// Runs on every format change, so it first resets every control that some branch may have
        /// shown, then shows only what the new index needs; a branch that shows a control relies on
        /// this reset to hide it again on the next change.
        /// </summary>
        private void FormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            c55f6795b184b17de79477e331799ef4b.Text = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(5124);
            cceb50d5d7075bb055dd252735b9537ee.Visible = false;
            caed776b94c375c76c46bcbab10814911.Visible = false;
            c2b0501717b9aad582b7e239b94d99f53.Visible = false;
            cc70fc72f152deb5af221e5aac5426452.Visible = false;
            cdb2c8f9995e562a0b415ec26f8a189f5.Text = "";
            c734b809c883dac82f81621a1a535d53a.Enabled = true;
            cd63b9d2e67880dfba33a42f2381332bd.Visible = false;
            cf4444d22010ba34bfe27c221426820d0.Visible = false;
            // The tab page is removed here on every change, so a branch that wants it back has to
            // add it again; Remove does nothing when the page is already gone.
            c42b46dcc48d624a9b89343fe4b830324.TabPages.Remove(c8ddf167ba676a440edae8f9bd0c57b2e);
            // The selected index is stored in the field before any branching, so code elsewhere
            // that reads the field sees the new format even when a branch returns early.
            c1337c47ca37ff023861a130677aecb68 = cfe4da0d86a465a98367977384fc01871.SelectedIndex;
            string text;
            if (c1337c47ca37ff023861a130677aecb68 != 0)
            {
                c0fb1644f7d2dc15feffec780817bcf35.Visible = false;
                caba8b595d8d89507783fae1a15352370.Visible = false;
                c0fb1644f7d2dc15feffec780817bcf35.Enabled = false;
                caba8b595d8d89507783fae1a15352370.Enabled = false;
                // Indexes 19 to 25 form one group that shows the text entry fields instead of the
                // output path box, and the group always returns early, so none of the path or
                // option code below runs for them.
                if (c1337c47ca37ff023861a130677aecb68 == 19 || c1337c47ca37ff023861a130677aecb68 == 20 || c1337c47ca37ff023861a130677aecb68 == 21 || c1337c47ca37ff023861a130677aecb68 == 22 || c1337c47ca37ff023861a130677aecb68 == 23 || c1337c47ca37ff023861a130677aecb68 == 24 || c1337c47ca37ff023861a130677aecb68 == 25)
                {
                    if (c1337c47ca37ff023861a130677aecb68 == 19)
                    {
                        c8ddf167ba676a440edae8f9bd0c57b2e.Text = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(16860);
                        c16ebb1365b9a28c6d5fb39a3f84bb088.Text = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(16891);
                        cfca03cf5c346c6dd31dae1754df3ddb9.Text = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(16940);
                        cd63b9d2e67880dfba33a42f2381332bd.Visible = true;
                        c0fb1644f7d2dc15feffec780817bcf35.Visible = true;
                        caba8b595d8d89507783fae1a15352370.Visible = true;
                        c0fb1644f7d2dc15feffec780817bcf35.Enabled = true;
                        // The dependent control is enabled only while its checkbox is checked,
                        // which keeps it consistent with a box that the user may have left checked
                        // under an earlier format.
                        if (c0fb1644f7d2dc15feffec780817bcf35.Checked)
                        {
                            caba8b595d8d89507783fae1a15352370.Enabled = true;
                        }
                        else
                        {
                            caba8b595d8d89507783fae1a15352370.Enabled = false;
                        }
                        cc70fc72f152deb5af221e5aac5426452.Visible = true;
                        c2b0501717b9aad582b7e239b94d99f53.Visible = true;
                        c2b0501717b9aad582b7e239b94d99f53.Text = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(16985);
                        // The caption of the top button changes only when this checkbox is already
                        // checked; otherwise the reset value from the start of the handler stays.
                        if (cc70fc72f152deb5af221e5aac5426452.Checked)
                        {
                            c55f6795b184b17de79477e331799ef4b.Text = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(5185);
                        }
                    }
                    else if (c1337c47ca37ff023861a130677aecb68 == 20)
                    {
                        cfca03cf5c346c6dd31dae1754df3ddb9.Text = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(11426);
                    }
                    else if (c1337c47ca37ff023861a130677aecb68 == 21)
                    {
                        c8ddf167ba676a440edae8f9bd0c57b2e.Text = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(16860);
                        c16ebb1365b9a28c6d5fb39a3f84bb088.Text = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(16891);
                        cfca03cf5c346c6dd31dae1754df3ddb9.Text = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(17119);
                        cd63b9d2e67880dfba33a42f2381332bd.Visible = true;
                        c0fb1644f7d2dc15feffec780817bcf35.Visible = true;
                        caba8b595d8d89507783fae1a15352370.Visible = true;
                        c0fb1644f7d2dc15feffec780817bcf35.Enabled = true;
                        if (c0fb1644f7d2dc15feffec780817bcf35.Checked)
                        {
                            caba8b595d8d89507783fae1a15352370.Enabled = true;
                        }
                        else
                        {
                            caba8b595d8d89507783fae1a15352370.Enabled = false;
                        }
                        cc70fc72f152deb5af221e5aac5426452.Visible = true;
                        c2b0501717b9aad582b7e239b94d99f53.Visible = true;
                        c2b0501717b9aad582b7e239b94d99f53.Text = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(9485);
                        if (cc70fc72f152deb5af221e5aac5426452.Checked)
                        {
                            c55f6795b184b17de79477e331799ef4b.Text = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(5185);
                        }
                    }
                    else if (c1337c47ca37ff023861a130677aecb68 == 22)
                    {
                        cfca03cf5c346c6dd31dae1754df3ddb9.Text = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(17156);
                    }
                    else if (c1337c47ca37ff023861a130677aecb68 == 23)
                    {
                        cfca03cf5c346c6dd31dae1754df3ddb9.Text = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(17205);
                    }
                    else if (c1337c47ca37ff023861a130677aecb68 == 24)
                    {
                        cfca03cf5c346c6dd31dae1754df3ddb9.Text = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(17258);
                    }
                    else if (c1337c47ca37ff023861a130677aecb68 == 25)
                    {
                        cfca03cf5c346c6dd31dae1754df3ddb9.Text = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(17303);
                    }
                    c7a65b780cc58414ba2ca9caa21fe042a = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(5431);
                    c939da3b607ee3ec6709cee8c46a65deb.Enabled = false;
                    c939da3b607ee3ec6709cee8c46a65deb.Visible = false;
                    c759e6899cc48fc71c261effb7c44751b.Visible = false;
                    // For 19, 20 and 21 this control stays hidden, and for 22 to 25 it is shown.
                    if (c1337c47ca37ff023861a130677aecb68 == 19 || c1337c47ca37ff023861a130677aecb68 == 20 || c1337c47ca37ff023861a130677aecb68 == 21)
                    {
                        cf4444d22010ba34bfe27c221426820d0.Visible = false;
                    }
                    else
                    {
                        cf4444d22010ba34bfe27c221426820d0.Visible = true;
                    }
                    cd62ccb099faa85a233a1dfb0d96802a1.Visible = false;
                    cdb2c8f9995e562a0b415ec26f8a189f5.Visible = false;
                    c734b809c883dac82f81621a1a535d53a.Visible = false;
                    cfca03cf5c346c6dd31dae1754df3ddb9.Visible = true;
                    cfaeea33b946ca9ba82880c8be2eeb378.Visible = true;
                    c6476c0554a7ded0ad2d358281fdf2569.Visible = true;
                    c9cfdc2d5fa2213f1c6b88addd4acc5f8.Visible = true;
                    // The timestamp is written into the path box even though that box is hidden in
                    // this group, so the box never keeps the value left by an earlier format.
                    DateTime now = DateTime.Now;
                    text = now.ToString(A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(5398));
                    cdb2c8f9995e562a0b415ec26f8a189f5.Text = text;
                    if (c1337c47ca37ff023861a130677aecb68 == 19)
                    {
                        cc70fc72f152deb5af221e5aac5426452.Enabled = true;
                    }
                    else if (c1337c47ca37ff023861a130677aecb68 == 21)
                    {
                        cceb50d5d7075bb055dd252735b9537ee.Visible = true;
                        cceb50d5d7075bb055dd252735b9537ee.Text = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(17346);
                        caed776b94c375c76c46bcbab10814911.Visible = true;
                        ccbe909870c31301700adddae08b7cb7c.Visible = false;
                        c4466019abfa392170ad2a3877d970723.Visible = false;
                        cc70fc72f152deb5af221e5aac5426452.Enabled = true;
                    }
                    else if (c1337c47ca37ff023861a130677aecb68 == 25)
                    {
                        cceb50d5d7075bb055dd252735b9537ee.Visible = true;
                        cceb50d5d7075bb055dd252735b9537ee.Text = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(17373);
                        ccbe909870c31301700adddae08b7cb7c.Visible = true;
                        caed776b94c375c76c46bcbab10814911.Visible = true;
                        c4466019abfa392170ad2a3877d970723.Visible = true;
                    }
                    else
                    {
                        cceb50d5d7075bb055dd252735b9537ee.Visible = false;
                        ccbe909870c31301700adddae08b7cb7c.Visible = false;
                        caed776b94c375c76c46bcbab10814911.Visible = false;
                        c4466019abfa392170ad2a3877d970723.Visible = false;
                    }
                    return;
                }
                // Index 14 is handled here and returns, so the later test for 14 in the option
                // list check is never true.
                if (c1337c47ca37ff023861a130677aecb68 == 14)
                {
                    cd62ccb099faa85a233a1dfb0d96802a1.Visible = true;
                    cdb2c8f9995e562a0b415ec26f8a189f5.Visible = true;
                    c734b809c883dac82f81621a1a535d53a.Visible = true;
                    cfca03cf5c346c6dd31dae1754df3ddb9.Visible = false;
                    cfaeea33b946ca9ba82880c8be2eeb378.Visible = false;
                    c6476c0554a7ded0ad2d358281fdf2569.Visible = false;
                    c9cfdc2d5fa2213f1c6b88addd4acc5f8.Visible = false;
                    cceb50d5d7075bb055dd252735b9537ee.Visible = false;
                    ccbe909870c31301700adddae08b7cb7c.Visible = false;
                    caed776b94c375c76c46bcbab10814911.Visible = false;
                    c4466019abfa392170ad2a3877d970723.Visible = false;
                    c939da3b607ee3ec6709cee8c46a65deb.Enabled = false;
                    c939da3b607ee3ec6709cee8c46a65deb.Visible = false;
                    c759e6899cc48fc71c261effb7c44751b.Visible = false;
                    // The file dialog starts in the Desktop folder and the path box shows Desktop
                    // plus the generated name, so the two agree until the user browses.
                    cdb2c8f9995e562a0b415ec26f8a189f5.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    cfef3f9561911a111007f0e8d5a660eb9.InitialDirectory = cdb2c8f9995e562a0b415ec26f8a189f5.Text;
                    c7a65b780cc58414ba2ca9caa21fe042a = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(5557);
                    DateTime now2 = DateTime.Now;
                    // The suggested name is a fixed prefix followed by the current time, so two
                    // runs a moment apart give different names.
                    text = now2.ToString(A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(5496));
                    string text2 = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(16837) + text;
                    cfef3f9561911a111007f0e8d5a660eb9.FileName = text2;
                    cfef3f9561911a111007f0e8d5a660eb9.Filter = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(17404);
                    cdb2c8f9995e562a0b415ec26f8a189f5.Text = cdb2c8f9995e562a0b415ec26f8a189f5.Text + A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(5469) + text2 + A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(17435);
                    return;
                }
                // The option list is enabled here but may be disabled again below for index 17 or
                // for the formats listed in the else branch.
                c939da3b607ee3ec6709cee8c46a65deb.Enabled = true;
                cd62ccb099faa85a233a1dfb0d96802a1.Visible = true;
                cdb2c8f9995e562a0b415ec26f8a189f5.Visible = true;
                c734b809c883dac82f81621a1a535d53a.Visible = true;
                cfca03cf5c346c6dd31dae1754df3ddb9.Visible = false;
                cfaeea33b946ca9ba82880c8be2eeb378.Visible = false;
                c6476c0554a7ded0ad2d358281fdf2569.Visible = false;
                c9cfdc2d5fa2213f1c6b88addd4acc5f8.Visible = false;
                cceb50d5d7075bb055dd252735b9537ee.Visible = false;
                ccbe909870c31301700adddae08b7cb7c.Visible = false;
                caed776b94c375c76c46bcbab10814911.Visible = false;
                c4466019abfa392170ad2a3877d970723.Visible = false;
                // The desktop mail client target does not ask for an output path; instead it looks
                // for a profile folder under the roaming application data folder.
                if (c1337c47ca37ff023861a130677aecb68 == 17)
                {
                    // The flag is cleared first so that it stays false on every path that fails to
                    // find a profile, including the early return.
                    c61839cabc72adac900cd0ea484433b7d = false;
                    c939da3b607ee3ec6709cee8c46a65deb.Enabled = false;
                    string text3 = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    text3 += A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(17444);
                    // When the base folder is missing, a warning is shown and the handler returns,
                    // leaving the path box empty from the reset at the top.
                    if (!Directory.Exists(text3))
                    {
                        string text4 = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(17487);
                        System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
                        System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(text4, c6b5780eb452f7c54997065c97d769388, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                    string text5 = string.Empty;
                    // The profile name is read from the second line of a settings file; a missing
                    // file, a read error or a file with only one line, where ReadLine returns null
                    // and Replace throws, all leave the name empty.
                    try
                    {
                        string text6 = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                        text6 += A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(17627);
                        using (StreamReader streamReader = new StreamReader(text6))
                        {
                            string empty = string.Empty;
                            empty = streamReader.ReadLine();
                            text5 = streamReader.ReadLine();
                            text5 = text5.Replace(A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(17678), "");
                        }
                    }
                    catch
                    {
                        text5 = string.Empty;
                    }
                    c7a65b780cc58414ba2ca9caa21fe042a = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(5431);
                    string text7 = string.Empty;
                    // The named profile folder is used only when the name is not empty and the
                    // folder exists; otherwise the first subfolder whose name ends with the
                    // expected suffix is taken.
                    if (Directory.Exists(text3 + A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(5469) + text5) && text5.Length > 0)
                    {
                        text7 = text3 + A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(5469) + text5;
                    }
                    else
                    {
                        DirectoryInfo directoryInfo = new DirectoryInfo(text3);
                        var di = directoryInfo.EnumerateDirectories();
                        // Enumeration order is not defined, so with several matching folders the
                        // chosen one may differ between machines.
                        foreach (DirectoryInfo d in di)
                        {
                            if (d.Name.EndsWith(A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(17713)))
                            {
                                text7 = d.FullName;
                                break;
                            }
                        }
                    }
                    // An empty result means no profile was found; the flag stays false and the
                    // path box stays empty.
                    if (text7.Length > 0)
                    {
                        c61839cabc72adac900cd0ea484433b7d = true;
                        // The fixed subpath is appended only after a profile was found, and the
                        // same value goes to both the field and the path box.
                        text7 += A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(17730);
                        ca3faba432ed07dde62f9d0651fabedc0 = text7;
                        cdb2c8f9995e562a0b415ec26f8a189f5.Text = ca3faba432ed07dde62f9d0651fabedc0;
                    }
                    else
                    {
                        string text4 = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(17769);
                        System.Windows.Forms.MessageBoxButtons buttons2 = System.Windows.Forms.MessageBoxButtons.OK;
                        System.Windows.Forms.DialogResult dialogResult2 = System.Windows.Forms.MessageBox.Show(text4, c6b5780eb452f7c54997065c97d769388, buttons2, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    // These formats, or the checked box, hide and disable the option list; every
                    // other format shows it.
                    if (c1337c47ca37ff023861a130677aecb68 == 5 || c1337c47ca37ff023861a130677aecb68 == 12 || c1337c47ca37ff023861a130677aecb68 == 14 || c1337c47ca37ff023861a130677aecb68 == 15 || c1337c47ca37ff023861a130677aecb68 == 18 || c07d4c68773b2c14562f3e72021194128.Checked)
                    {
                        c939da3b607ee3ec6709cee8c46a65deb.Enabled = false;
                        c939da3b607ee3ec6709cee8c46a65deb.Visible = false;
                        c759e6899cc48fc71c261effb7c44751b.Visible = false;
                    }
                    else
                    {
                        c939da3b607ee3ec6709cee8c46a65deb.Enabled = true;
                        c939da3b607ee3ec6709cee8c46a65deb.Visible = true;
                        c759e6899cc48fc71c261effb7c44751b.Visible = true;
                    }
                    DateTime now3 = DateTime.Now;
                    text = now3.ToString(A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(5398));
                    // The default output for these formats is a folder on the Desktop whose name
                    // ends with the current time.
                    string text8 = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    text8 = text8 + A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(17937) + text;
                    cdb2c8f9995e562a0b415ec26f8a189f5.Text = text8;
                    c7a65b780cc58414ba2ca9caa21fe042a = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(5431);
                }
            }
            else
            {
                cd62ccb099faa85a233a1dfb0d96802a1.Visible = true;
                cdb2c8f9995e562a0b415ec26f8a189f5.Visible = true;
                c734b809c883dac82f81621a1a535d53a.Visible = true;
                cfca03cf5c346c6dd31dae1754df3ddb9.Visible = false;
                cfaeea33b946ca9ba82880c8be2eeb378.Visible = false;
                c6476c0554a7ded0ad2d358281fdf2569.Visible = false;
                c9cfdc2d5fa2213f1c6b88addd4acc5f8.Visible = false;
                cceb50d5d7075bb055dd252735b9537ee.Visible = false;
                ccbe909870c31301700adddae08b7cb7c.Visible = false;
                caed776b94c375c76c46bcbab10814911.Visible = false;
                c4466019abfa392170ad2a3877d970723.Visible = false;
                c939da3b607ee3ec6709cee8c46a65deb.Enabled = false;
                c939da3b607ee3ec6709cee8c46a65deb.Visible = false;
                c759e6899cc48fc71c261effb7c44751b.Visible = false;
                cdb2c8f9995e562a0b415ec26f8a189f5.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                cfef3f9561911a111007f0e8d5a660eb9.InitialDirectory = cdb2c8f9995e562a0b415ec26f8a189f5.Text;
                c7a65b780cc58414ba2ca9caa21fe042a = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(5557);
                cfef3f9561911a111007f0e8d5a660eb9.Filter = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(16340);
                DateTime now4 = DateTime.Now;
                text = now4.ToString(A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(5398));
                // With one source file, the output name is the time stamp followed by the source
                // name; with zero or several files, a fixed prefix and the time stamp are used
                // instead.
                if (srcMboxFiles.Count == 1)
                {
                    string sourceName = string.Empty;
                    int separatorIndex = srcMboxFiles[0].ToString().LastIndexOf('\\');
                    // With no backslash in the path, no name is proposed and the path box keeps
                    // only the Desktop folder.
                    if (separatorIndex != -1)
                    {
                        sourceName = srcMboxFiles[0].ToString().Substring(separatorIndex + 1);
                        // The last four characters are removed as the extension, so
                        // "C:\mail\inbox.mbox" gives "inbox." and a name shorter than four
                        // characters throws.
                        sourceName = sourceName.Substring(0, sourceName.Length - 4);
                        string outputName = text + A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(16825) + sourceName;
                        cfef3f9561911a111007f0e8d5a660eb9.FileName = outputName;
                        cdb2c8f9995e562a0b415ec26f8a189f5.Text = cdb2c8f9995e562a0b415ec26f8a189f5.Text + A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(5469) + outputName + A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(16828);
                    }
                }
                else
                {
                    string outputName = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(16837) + text;
                    cfef3f9561911a111007f0e8d5a660eb9.FileName = outputName;
                    cdb2c8f9995e562a0b415ec26f8a189f5.Text = cfef3f9561911a111007f0e8d5a660eb9.InitialDirectory + A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(5469) + outputName + A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(16828);
                }
            }
        }

        private void OptionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the index is stored; the text of the chosen item is read nowhere in this
            // handler.
            cf008ea127c226fd87af3f944564e7992 = this.c939da3b607ee3ec6709cee8c46a65deb.SelectedIndex;
        }

        /// <summary>
        /// Shows or hides the status label from any thread; when it is called off the UI thread,
        /// the call is sent back through Invoke onto the thread that owns the control.
        /// </summary>
        private void SetStatusLabelVisible(bool visible)
        {
            try
            {
                // The InvokeRequired check is made on a different control than the one it changes,
                // which works as long as both belong to the same window thread.
                if (!this.cde934f6f296bc4d20e758ec9426674eb.InvokeRequired)
                {
                    if (visible)
                    {
                        this.c9a8939572c695d382e153f45a0cabdab.Visible = true;
                    }
                    else
                    {
                        this.c9a8939572c695d382e153f45a0cabdab.Visible = false;
                    }
                }
                else
                {
                    MainWindow.cc4f68ca5487fdd8900ffdd6a45f13bfc method = new MainWindow.cc4f68ca5487fdd8900ffdd6a45f13bfc(this.SetStatusLabelVisible);
                    object[] args = new object[]
                    {
                             visible
                    };
                    object _ = base.Invoke(method, args);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disables the top button and shows the busy control while work runs, then reverses both;
        /// like the method above, it marshals calls onto the UI thread and ignores exceptions.
        /// </summary>
        private void SetBusyState(bool busy)
        {
            try
            {
                if (!this.cde934f6f296bc4d20e758ec9426674eb.InvokeRequired)
                {
                    if (busy)
                    {
                        this.c55f6795b184b17de79477e331799ef4b.Enabled = false;
                        this.cdca1c5f17ec8b95089d6f8ce4f386e91.Visible = true;
                    }
                    else
                    {
                        this.c55f6795b184b17de79477e331799ef4b.Enabled = true;
                        this.cdca1c5f17ec8b95089d6f8ce4f386e91.Visible = false;
                    }
                }
                else
                {
                    MainWindow.c23323ac01ad12db954ed59b2ff744d61 method = new MainWindow.c23323ac01ad12db954ed59b2ff744d61(this.SetBusyState);
                    object[] args = new object[]
                    {
                             busy
                    };
                    // Invoke blocks until the UI thread has run the call, so the worker continues
                    // only once the controls have been updated.
                    base.Invoke(method, args);
                }
            }
            catch
            {
            }
        }
    }
}
