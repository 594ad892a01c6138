/*
 * Keeps the player's active contracts in a list capped at five, and incoming offers in a first-in,
 * first-out queue. Callers ask hasRoomForPotContracts before adding to the queue and work through
 * it from the front with peek, accept or decline. Counters track active, accepted and successful
 * contracts. tick advances every active contract and drops those whose final deadline has run out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ContractTracker {
    /// <summary>
    /// This limit is checked only through hasRoomForPotContracts; addPotentialContract enqueues
    /// without checking.
    /// </summary>
    private int maxPotentialContracts = 10;
    private int maxSize = 5;
    private ArrayList contracts;
    private Queue<Contract> potContracts;
    /// <summary>
    /// Kept in step with the queue by the enqueue and dequeue methods.
    /// </summary>
    private int curPotentialContracts;
    /// <summary>
    /// Goes up with addContract and down with removeContract.
    /// </summary>
    private int count; //size;
    private int successfulContracts;
    private int totalContracts;


    public ContractTracker(){
        this.contracts = new ArrayList();
        potContracts = new Queue<Contract>();
        curPotentialContracts = 0;
        this.successfulContracts = 0;
        this.totalContracts = 0;
        this.count = 0;
    }

    /// <summary>
    /// Rebuilds tracker state from stored values; the potential count is taken from the queue
    /// itself.
    /// </summary>
    public ContractTracker(ArrayList conts, Queue<Contract> potConts, int count, int succ, int tot){
        this.contracts = conts;
        this.potContracts = potConts;
        this.curPotentialContracts = potContracts.Count;
        this.count = count;
        this.successfulContracts = succ;
        this.totalContracts = tot;
    }

    /// <summary>
    /// Expired contracts are ticked once more, then removed as not completed. The i-- keeps the
    /// contract that shifts into slot i from being skipped.
    /// </summary>
    public void tick(){
        for(int i = 0; i < contracts.Count; i++){
            Contract c = (Contract)contracts[i];
            c.tick ();
            if(c.getfinalTimeLeft() == 0){
                c.tick ();
                removeContract (c, false);
                i--;
            }
        }
    }
    public int getCount(){
        return this.count;
    }
    public Contract getContract(int index){
        return (Contract)contracts[index];
    }
    public int getSuccessfulContracts(){
        return successfulContracts;
    }
    public int getTotalContracts(){
        return this.totalContracts;
    }

    /// <summary>
    /// When five contracts are active, the contract is neither added nor counted.
    /// </summary>
    public void addContract(Contract toAdd){
        if (this.contracts.Count >= maxSize) {
            return;
        }
        this.contracts.Add (toAdd);
        count++;
        totalContracts++;
    }

    /// <summary>
    /// Only completed removals raise the success count.
    /// </summary>
    public void removeContract(Contract toRemove, bool completed){
        this.contracts.Remove (toRemove);
        count--;
        if(completed){
            successfulContracts++;
        }
    }

    public bool hasRoomForPotContracts(){
        return curPotentialContracts < maxPotentialContracts;
    }
    public bool potContractsEmpty(){
        return curPotentialContracts == 0;
    }
    public void addPotentialContract(Contract toAdd){
        potContracts.Enqueue (toAdd);
        curPotentialContracts++;
    }
    /// <summary>
    /// Queue.Dequeue throws on an empty queue, so callers can check potContractsEmpty first. The
    /// dequeued offer is lost if addContract finds the list full.
    /// </summary>
    public void AcceptPotentialContract(){
        Contract toAccept = potContracts.Dequeue ();
        addContract (toAccept);
        curPotentialContracts--;
    }
    public void DeclinePotentialContract(){
        potContracts.Dequeue ();
        curPotentialContracts--;
    }
    /// <summary>
    /// Peek also throws on an empty queue.
    /// </summary>
    public Contract PotContractPeek(){
        return potContracts.Peek ();
    }
    public Contract[] getPotentialContracts(){
        return potContracts.ToArray ();
    }
    public int getPotContractsCount(){
        return curPotentialContracts;
    }
}
