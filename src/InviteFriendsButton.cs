/*
 * Pages a friend list into an NGUI grid, PAGE_LIMIT names at a time. AddFriendsToList reads
 * friendlistName from lastFriend up to a page end, shortens long names, adds a FriendBanner prefab
 * under the "UIGrid" object for each index below deviceFriendCount, adds one PageButton prefab
 * with some of its buttons removed, and then moves lastFriend to the page end. AddFriendsFirstPage
 * and AddFriendsPreviousPage set lastFriend before calling it, and RemoveFriendsFromList destroys
 * the banners and the page button so a new page can be drawn. The name and id arrays must be set
 * before any of these run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Provides a button that takes a UIGrid and follows with a list of GameObjects holding a FriendBanner.
/// It then assigns a FriendMatchRequest to the InviteButton of the banner.
/// </summary>
public class InviteFriendsButton : MonoBehaviour
{
    /// <summary>
    /// Page size, and also the name count that decides which page buttons are kept.
    /// </summary>
    private const int PAGE_LIMIT = 20;

    private FriendListGamecenter friendListGamecenter;
    public GameObject connectionInfo;

    private String[] friendlistName;
    private String[] friendlistId;
    private int deviceFriendCount;
    private int facebookFriendCount;
    /// <summary>
    /// Index one past the last name handled, which is also where the next page starts.
    /// </summary>
    private int lastFriend;

    /// <summary>
    /// Makes the show methods work once, so the grid is only set up a single time.
    /// </summary>
    private Boolean listShown = false;

    private void Awake ()
    {
        friendListGamecenter = GetComponent<FriendListGamecenter>();
    }

    private void Start ()
    {
    }

    private void Update () 
    {
    }

    // Shows the connection screen after 10 seconds.
    IEnumerator WaitForResponse ()
    {
        yield return new WaitForSeconds(10);
		connectionInfo.SetActive(true);
        // GameObject.Find only finds active objects, so this needs SenseiStory to still be active.
        GameObject.Find("SenseiStory").SetActive(false);
    }

    private void RetrieveLists ()
    {
    }

    private void ShowListGridNoGamecenter ()
    {
        if (!listShown)
        {
            listShown = true;
            GameObject.Find("UIGrid").GetComponent<UIGrid>().repositionNow = true;
            GameObject.Find("ScrollView").GetComponent<UIPanel>().alpha = 1f;
        }
    }

    // Gets rid of the profile screen and loads the player's friend list boxes.
    private void ShowListGrid ()
    {
        if (!listShown)
        {
            // SendMessage calls BuildLists on every component of this GameObject, including the
            // one in this class.
            SendMessage("BuildLists");
            listShown = true;
            GameObject.Find("UIGrid").GetComponent<UIGrid>().repositionNow = true;
            GameObject.Find("ScrollView").GetComponent<UIPanel>().alpha = 1f;
            GameObject.Find("SenseiStory").SetActive(false);
        }
    }

    private void BuildLists ()
    {
    }

    public void AddFriendsToList ()
    {
        int lastPage = 0,
            count;

        String alias = string.Empty;
        bool hasNextFriend = false,
             hasPrevFriend = false;

        if (this.lastFriend == 0)
        {
            // A lastFriend of 0 marks the first page.
            hasNextFriend = true;
        }

        // This is the last page. For example, with 45 names and lastFriend at 40, count is 5 and
        // lastPage is 45.
        if ((this.lastFriend + PAGE_LIMIT) >= this.friendlistName.Length)
        {
            count = this.friendlistName.Length - this.lastFriend;
            lastPage = this.lastFriend + count;
            hasPrevFriend = true;
        }

        else
        {
            lastPage = this.lastFriend + PAGE_LIMIT;
        }

        for (int i = this.lastFriend; i < lastPage; i++)
        {
            // Names over 17 characters are cut to 13 and given "...", so a 20-character name
            // becomes 16 characters.
            if (this.friendlistName[i].Length > 17)
            {
                alias=this.friendlistName[i].Substring(0,13);
                alias=alias+"...";
            }
            else
            {
                alias=this.friendlistName[i];
            }

            // Indices at or past deviceFriendCount are passed over but still count toward the
            // page.
            if (i <= (this.deviceFriendCount - 1))
            {
                this.InstantiateListItem(alias, this.friendlistId[i], true);
            }
        }

        // The order matters here. A single page of exactly 20 names sets both flags and takes the
        // "prev" branch, while a first page of 20 or fewer with no second page removes all
        // navigation. The last of several pages removes only Next, and a middle page keeps every
        // button.
        if (hasNextFriend && this.friendlistName.Length > PAGE_LIMIT)
        {
            this.InstantiatePageButton("prev");
        }
        else if (hasNextFriend && this.friendlistName.Length <= PAGE_LIMIT)
        {
            this.InstantiatePageButton("all");
        }
        else if (hasPrevFriend)
        {
            this.InstantiatePageButton("next");
        }
        else if (this.friendlistName.Length >= PAGE_LIMIT)
        {
            this.InstantiatePageButton(string.Empty);
        }

        lastFriend = lastPage;
    }

    public void RemoveFriendsFromList ()
    {
        // Banners are found by the tag that InstantiateListItem gives them.
        GameObject[] friendBannerObjects = GameObject.FindGameObjectsWithTag("FbBanner");

        foreach(GameObject FBObject in friendBannerObjects)
        {
            Destroy(FBObject);
        }

        Destroy(GameObject.Find("PageButton"));
    }

    public void AddFriendsFirstPage ()
    {
        this.lastFriend = 0;
        this.AddFriendsToList();
    }

    public void AddFriendsPreviousPage ()
    {
        // lastFriend holds the end of the page on screen, so rounding its last index down to a page
        // start and going back one page length gives the start of the previous page. For example,
        // showing 40–59 leaves lastFriend at 60, which gives 20 and shows 20–39.
        int firstPage = (((this.lastFriend - 1) / PAGE_LIMIT) - 1) * PAGE_LIMIT;

        // For example, lastFriend at 20 gives (0 - 1) * 20 = -20, which is clamped to 0. At 0,
        // integer division gives -1 / 20 = 0, which is also clamped.
        if (firstPage <= 0)
        {
            firstPage = 0;
        }

        this.lastFriend = firstPage;

        this.AddFriendsToList();
    }

    /**
     * Reorders the list in the grid.
     */
    public void ReorderList ()
    {
        GameObject grid = GameObject.Find("UIGrid");
        grid.GetComponent<UIGrid>().Reposition();
    }

    public void RepositionPageScroll ()
    {
        UIPanel scroll;
        scroll = GameObject.Find("ScrollView").GetComponent<UIPanel>();
        float offSet = 6.39f;
        // The panel moves up by offSet while its clip centre is set to minus offSet.
        scroll.transform.localPosition = new Vector3(0f, offSet, 0f);
        scroll.clipRange = new Vector4(scroll.clipRange.x, -1 * offSet, scroll.clipRange.z, scroll.clipRange.w);
    }

    private void InstantiateListItem (String alias, String id, bool isGameCenterFriend)
    {
        GameObject panel = GameObject.Find("UIGrid");
        NGUITools.AddChild(panel, Resources.Load("Online/" + "FriendBanner") as GameObject);
        // The new banner is found by its clone name. Renaming it at once keeps the next Find from
        // matching an earlier banner.
        GameObject nameTextBox = GameObject.Find("FriendBanner(Clone)");
        nameTextBox.name = "FbBanner";
        nameTextBox.tag = "FbBanner";
        nameTextBox.GetComponent<FriendBanner>().fillBanner(alias, isGameCenterFriend, id);
        if (isGameCenterFriend)
        {
            nameTextBox.transform.FindChild("InviteButton").gameObject.AddComponent<FriendMatchRequest>();
        }
    }


    private void InstantiatePageButton (string buttonToDelete)
    {
        GameObject panel = GameObject.Find("UIGrid");

        NGUITools.AddChild(panel, Resources.Load("Online/" + "PageButton") as GameObject);
        // Found by clone name, then renamed so RemoveFriendsFromList can find it as "PageButton".
        GameObject nameTextBox = GameObject.Find("PageButton(Clone)");
        nameTextBox.name = "PageButton";

        // An empty string or any other value keeps all the buttons.
        switch (buttonToDelete)
        {
            case "next":
                Destroy(nameTextBox.transform.FindChild("NextButton").gameObject);
                break;
            case "prev":
                Destroy(nameTextBox.transform.FindChild("HomeButton").gameObject);
                Destroy(nameTextBox.transform.FindChild("BackButton").gameObject);
                break;
            case "all":
                Destroy(nameTextBox.transform.FindChild("HomeButton").gameObject);
                Destroy(nameTextBox.transform.FindChild("BackButton").gameObject);
                Destroy(nameTextBox.transform.FindChild("NextButton").gameObject);
                Destroy(nameTextBox.transform.FindChild("Underline").gameObject);
                break;
        }
    }
}
